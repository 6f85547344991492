/*
 * Shows the first six orders in a Telerik grid, where only two chosen orders can expand into a
 * child table of their order details, and sets up drag-and-drop between grid rows. Rows are marked
 * as drag sources or drop targets as they load. The page-level query handlers then accept or
 * refuse a drop based on the exact type of the destination row. The info handlers only write
 * messages to the debugger log.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Examples;
using Examples.GridView.CS;

namespace SilverlightApplication1
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Controls whether order 10951 gets a child table. Order 10954 gets one whatever this
        /// value is.
        /// </summary>
        private bool loadDataNeeded = true;

        public Page()
        {
            InitializeComponent();
            // The handler is attached before ItemsSource is set, so the records built from these
            // orders go through it.
            this.radGridViewCustomHierarchy.TableDefinition.PreviewDataRecordCreate += MasterTableDefinition_PreviewDataRowCreate;
            this.radGridViewCustomHierarchy.ItemsSource = ExamplesDB.GetOrders().Take(6);
            this.radGridViewCustomHierarchy.RowLoaded += new EventHandler<RowLoadedEventArgs>(radGridViewCustomHierarchy_RowLoaded);
            this.AddHandler(RadDragAndDropManager.DragInfoEvent, new EventHandler<DragDropEventArgs>(OnDragInfo));
            this.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(OnDropInfo));
            this.AddHandler(RadDragAndDropManager.DragQueryEvent, new EventHandler<DragDropQueryEventArgs>(OnDragQuery));
            this.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(OnDropQuery));
        }

        void radGridViewCustomHierarchy_RowLoaded(object sender, Telerik.Windows.Controls.GridView.RowLoadedEventArgs e)
        {
            // Expandable rows can only start a drag. Plain GridViewRow rows below can also accept
            // drops.
            if (e.Row is GridViewExpandableRow)
            {                
                RadDragAndDropManager.SetAllowDrag(e.Row, true);
            }
            if (e.Row is GridViewRow)
            {
                RadDragAndDropManager.SetAllowDrag(e.Row, true);
                RadDragAndDropManager.SetAllowDrop(e.Row, true);
            }
        }

        /// <summary>
        /// Any order other than 10951 or 10954 returns early and keeps the default, non-expandable
        /// record. For order 10954, the record becomes expandable and gets one child table bound to
        /// that order's OrderDetails.
        /// </summary>
        private void MasterTableDefinition_PreviewDataRowCreate(object sender, DataRecordCreateEventArgs e)
        {
            Order order = (Order)e.Data;
            if (order.OrderID != 10951 && order.OrderID != 10954)
                return;

            if (this.loadDataNeeded || order.OrderID == 10954)
            {
                e.IsExpandableRecord = true;
                GridViewTableDefinition childTableDefinition = new GridViewTableDefinition();
                childTableDefinition.DataSource = order.OrderDetails;
                e.ChildTableDefinitions.Add(childTableDefinition);
            }
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            // This is an exact type match, so a subclass of GridViewExpandableRow does not match.
            if (e.Options.Destination.GetType() == typeof(Telerik.Windows.Controls.GridView.GridViewExpandableRow))
            {
                System.Diagnostics.Debugger.Log(0, "drag", "DropInfo ExpandableRow\n");
            }
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // Drops are accepted on expandable rows and refused on plain rows. Any other
            // destination leaves QueryResult unchanged.
            if (e.Options.Destination.GetType() == typeof(Telerik.Windows.Controls.GridView.GridViewExpandableRow))
            {
                System.Diagnostics.Debugger.Log(0, "drag", "GridViewExpandableRow registered as Destination\n");
                e.QueryResult = true;
            }
            if (e.Options.Destination.GetType() == typeof(Telerik.Windows.Controls.GridView.GridViewRow))
            {
                System.Diagnostics.Debugger.Log(0, "drag", "GridViewRow registered as Destination\n");
                e.QueryResult = false;
            }
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            // Every drag request is accepted here. Which rows can start a drag is decided in
            // RowLoaded through SetAllowDrag.
            e.QueryResult = true;
        }

        private void OnDragInfo(object sender, DragDropEventArgs e)
        {
            // The ?. operator means a drag with no destination just skips logging.
            if (e.Options.Destination?.GetType() == typeof(Telerik.Windows.Controls.GridView.GridViewExpandableRow))
            {
                System.Diagnostics.Debugger.Log(0, "drag", "DragInfo GridViewExpandableRow\n");
            }
            if (e.Options.Destination?.GetType() == typeof(Telerik.Windows.Controls.GridView.GridViewRow))
            {
                System.Diagnostics.Debugger.Log(0, "drag", "DragInfo GridViewRow\n");
            }
        }

    }
}
