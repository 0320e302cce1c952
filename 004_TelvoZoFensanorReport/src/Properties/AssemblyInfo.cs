// the report data builder is internal: the tests build the report data through it as the report manager does
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Fensanor.Tests")]
