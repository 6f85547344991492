/*
 * Starts the application as the start program does and checks its grid. It checks that the first
 * six orders become rows, that only orders with line items get expandable rows holding those
 * items, that only expandable rows take drops, and that unhandled errors are written out as
 * script.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Examples.GridView.CS;
using SilverlightApplication1;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Examples;
using Xunit;

// One class, so that no two tests run at once: the stand-ins have static state.
public class PageTests
{
    // The application started as the start starts it, and the rows of its page's grid.
    private static GridViewRow[] Rows()
    {
        App app = new App();
        app.HandleInput(app.Start);
        Assert.IsType<Page>(app.RootVisual);
        return ((UIElement)app.RootVisual.FindName("radGridViewCustomHierarchy")).Children.Cast<GridViewRow>().ToArray();
    }

    [Fact]
    public void TheGridShowsTheFirstSixOrders()
    {
        // GetOrders yields seven orders, so Take(6) leaves out 10955.
        Assert.Equal(ExamplesDB.GetOrders().Take(6).Select(order => order.OrderID), Rows().Select(row => ((Order)row.Item).OrderID));
    }

    [Fact]
    public void Orders10951And10954OpenToShowTheirLineItems()
    {
        foreach (GridViewRow row in Rows())
        {
            Order order = (Order)row.Item;
            bool expandable = order.OrderID == 10951 || order.OrderID == 10954;
            Assert.Equal(expandable ? typeof(GridViewExpandableRow) : typeof(GridViewRow), row.GetType());
            // A plain row has no children, and an expandable one has one child per OrderDetail, in
            // order.
            Assert.Equal(expandable ? order.OrderDetails : new OrderDetail[0], row.Children.Select(child => ((GridViewRow)child).Item));
        }
    }

    [Fact]
    public void ARowIsTakenByAnExpandableRowAndRefusedByAPlainOne()
    {
        GridViewRow[] rows = Rows();
        // rows[5] is order 10954, which has details, and rows[1] is 10950, which has none.
        Assert.True(RadDragAndDropManager.Drag(rows[0], rows[5]));
        Assert.False(RadDragAndDropManager.Drag(rows[0], rows[1]));
        Assert.False(RadDragAndDropManager.Drag(rows[0], null));
    }

    [Fact]
    public void AnUnhandledErrorIsReportedToThePageAsAScriptError()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        new App().HandleInput(() => throw new Exception("a \"quote\"\r\nand a line"));
        // The message's double quotes become single quotes and its CR LF becomes the two
        // characters backslash n.
        Assert.Contains("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'quote'\\nand a line", output.ToString());
    }
}
