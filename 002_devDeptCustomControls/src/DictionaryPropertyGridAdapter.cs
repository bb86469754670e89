using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace devDept.CustomControls
{
	/// <summary>
	/// Shows a dictionary in a PropertyGrid: each key becomes a property whose value is the entry's value.
	/// Edits in the grid write back to the dictionary.
	/// </summary>
	public class DictionaryPropertyGridAdapter : ICustomTypeDescriptor
	{
		private readonly IDictionary _dictionary;

		public DictionaryPropertyGridAdapter(IDictionary dictionary)
		{
			_dictionary = dictionary;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
			new PropertyDescriptorCollection(_dictionary.Keys.Cast<object>()
				.Select(key => (PropertyDescriptor)new EntryDescriptor(_dictionary, key)).ToArray());

		public PropertyDescriptorCollection GetProperties() => GetProperties(null);

		public object GetPropertyOwner(PropertyDescriptor pd) => this;

		public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);
		public string GetClassName() => TypeDescriptor.GetClassName(this, true);
		public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);
		public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);
		public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
		public PropertyDescriptor GetDefaultProperty() => null;
		public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
		public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
		public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);

		private class EntryDescriptor : PropertyDescriptor
		{
			private readonly IDictionary _dictionary;
			private readonly object _key;

			public EntryDescriptor(IDictionary dictionary, object key) : base(key.ToString(), null)
			{
				_dictionary = dictionary;
				_key = key;
			}

			// A null value is shown as a string property.
			public override Type PropertyType => _dictionary[_key]?.GetType() ?? typeof(string);
			public override Type ComponentType => null;
			public override bool IsReadOnly => false;
			public override object GetValue(object component) => _dictionary[_key];
			public override void SetValue(object component, object value) => _dictionary[_key] = value;
			public override bool CanResetValue(object component) => false;
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) => false;
		}
	}
}
