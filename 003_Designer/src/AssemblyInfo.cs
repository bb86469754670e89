[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Designer.Tests")]
