// Stand-in for the web page that embeds the plug-in: it starts the application, prints the grid's
// rows and drags the rows that its arguments name in pairs FROM TO (order IDs).
using System;
using System.Linq;
using System.Windows;
using Examples.GridView.CS;
using SilverlightApplication1;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;

public static class Program
{
    public static void Main(string[] args)
    {
        App app = new App();
        app.HandleInput(app.Start);
        UIElement grid = (UIElement)app.RootVisual.FindName("radGridViewCustomHierarchy");
        Print(grid, "");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // A TO that is no row of the grid lets the row go over nothing.
            UIElement source = Row(grid, args[i]), target = Row(grid, args[i + 1]);
            string pair = args[i] + " -> " + args[i + 1] + ": ";
            app.HandleInput(() => Console.WriteLine(pair + (RadDragAndDropManager.Drag(source, target) ? "taken" : "refused")));
        }
    }

    private static UIElement Row(UIElement grid, string orderID) => grid.Children.FirstOrDefault(row => ((Order)((GridViewRow)row).Item).OrderID.ToString() == orderID);

    private static void Print(UIElement parent, string indent)
    {
        foreach (GridViewRow row in parent.Children)
        {
            Console.WriteLine(indent + row.GetType().Name + string.Concat(row.Item.GetType().GetProperties().Where(property => property.PropertyType.IsPrimitive).Select(property => " " + property.Name + "=" + property.GetValue(row.Item))));
            Print(row, indent + "    ");
        }
    }
}
