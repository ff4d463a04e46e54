// A short tour of three offline jobs: a shortest route, then an Excel file written and read back.
using Sytevo.CommonLib.Excel;
using Sytevo.CommonLib.Maths;

// Edge weights between four places; 0 means no road.
var graph = new double[,]
{
    { 0, 4, 1, 0 },
    { 4, 0, 2, 5 },
    { 1, 2, 0, 8 },
    { 0, 5, 8, 0 },
};
var dijkstra = new Dijkstra(4);
var tree = dijkstra.dijkstra(graph, 0);
var route = dijkstra.findRoute(3, tree);
Console.WriteLine("Shortest route 0 -> 3: " + string.Join(" -> ", route.Select(step => $"{step[0]} ({step[1]})")));

var path = Path.Combine(Path.GetTempPath(), "example-people.xlsx");
var people = new List<Person> { new Person { Name = "An", Age = 31 }, new Person { Name = "Binh", Age = 27 } };
var error = await new ExcelWriter().WriteDocumentToFile(path, new[] { "Name", "Age" }, new[] { "Name", "Age" }, people, "People");
Console.WriteLine(error == "" ? $"Wrote {path}" : "Write failed: " + error);

using (var stream = File.OpenRead(path))
{
    foreach (var row in ExcelReader.loadDataAsString(stream))
        Console.WriteLine("Row: " + string.Join(" | ", row));
}
File.Delete(path);

class Person
{
    public string Name { get; set; }
    public int Age { get; set; }
}
