// The tests reach the program's internal classes (the licence, the start-up's contexts and holders).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
