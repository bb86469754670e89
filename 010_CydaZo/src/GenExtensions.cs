namespace CydaZo
{
    /// <summary>The tolerance comparisons of Routines, written on the left value.</summary>
    public static class GenExtensions
    {
        public static bool GT(this double self, double value) { return Routines.Routines.GT(self, value); }
        public static bool LT(this double self, double value) { return Routines.Routines.LT(self, value); }
        public static bool LTE(this double self, double value) { return Routines.Routines.LTE(self, value); }
    }
}
