using System;


namespace devDept.Eyeshot.Translators
{
	/// <summary>Type of source for <see cref="BlockReference"/> and <see cref="BlockInsertData"/>.</summary>
	public enum blockSourceType : byte
	{
		/// <summary>Source was not identified as <see cref="Anonymous"/> or <see cref="Exploded"/>.</summary>
		Default = 0x00,
		/// <summary>Source is an anonymous block. In case of video card supporting <i>GL_EXT_geometry_shader4</i>, DirectX,
		/// Vulkan, or render via ray tracing, the same <see cref="BlockReference"/> is drawn in one call instead of one call for each instance.</summary>
		/// <remarks>Intended for anonymous blocks, but it can be manually set for any type of block.</remarks>
		Anonymous = 0x01,
		/// <summary>Source is an exploded block. In case of video card supporting <i>GL_EXT_geometry_shader4</i>, DirectX,
		/// Vulkan, or render via ray tracing, the same <see cref="BlockReference"/> is drawn in one call instead of one call for each instance.</summary>
		/// <remarks>Used when "Explode blocks" option is enabled. Use this flag when you want the same
		/// behavior of anonymous blocks in case of "Explode blocks" option enabled.</remarks>
		Exploded = 0x02
	}
}
