/*
 * Holds twelve integer fields, grouped by letter prefix, in one value struct.
 */
namespace CydaZo.Systems
{
   public struct TagRecord
	{
		public int C00;
		public int C01;
		public int S00;
		public int S01;
		public int T00;
		public int T01;
		public int T02;
		public int T03;
		public int H00;
		public int H01;
		public int F00;
		public int B00;
	};
}
