using System.Collections.Generic;
using Examples.GridView.CS;

namespace Telerik.Windows.Examples
{
    public static class ExamplesDB
    {
        // The page shows only the first six orders, so the seventh is here to be left out.
        public static IEnumerable<Order> GetOrders()
        {
            return new[]
            {
                new Order(10949),
                new Order(10950),
                new Order(10951, new(33, 15), new(41, 6), new(75, 50)),
                new Order(10952),
                new Order(10953),
                new Order(10954, new(16, 28), new(31, 25)),
                new Order(10955),
            };
        }
    }
}

namespace Examples.GridView.CS
{
    public record Order(int OrderID, params OrderDetail[] OrderDetails);

    public record OrderDetail(int ProductID, int Quantity);
}
