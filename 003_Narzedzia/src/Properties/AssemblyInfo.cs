using System.Runtime.CompilerServices;

// The example shows the display mode through the internal class User_32.
[assembly: InternalsVisibleTo("NarzedziaPrzyklad")]
