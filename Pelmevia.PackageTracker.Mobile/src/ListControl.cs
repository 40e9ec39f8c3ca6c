/*
 * A user control that shows a list in a grid through a binding source; LoadData sets the list that
 * binding source hands to the grid.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelmevia.PackageTracker.Mobile
{
    public partial class ListControl : UserControl
    {
        public ListControl()
        {
            InitializeComponent();
        }

        public string SourceName
        {
            get;
            set;
        }
        public void LoadData()
        {
            IEnumerable lstPoints = null;

            this.lstDataSource.DataSource = lstPoints;
        }
    }
}
