/*
 * Displays one top-up record as a row. The entity given to the constructor is only stored at
 * first, and its fields are written into the labels when the grid's Loaded event fires. Money
 * fields get a yuan prefix, and the date uses the 24-hour format.
 */
using Selvania.Model.enums;
using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// PrepaidItem.xaml 的交互逻辑
    /// </summary>
    public partial class PrepaidItem : UserControl
    {
        private Selvania.Model.intellitop_up entity;

        public PrepaidItem(Selvania.Model.intellitop_up entity)
        {
            InitializeComponent();
            this.entity = entity;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // A null entity leaves every label with its XAML default text.
            if (entity != null)
            {
                this.label10.Text = PublicResources.GetType(entity.sv_mrr_type);
                this.label11.Text = entity.sv_mrr_payment;
                this.label12.Text = "¥" + entity.sv_mrr_money;
                this.label13.Text = "¥" + entity.sv_mrr_present;
                this.label14.Text = "¥" + entity.sv_mrr_amountbefore;
                this.label15.Text = "¥" + entity.sv_mrr_amountafter;
                this.label16.Text = entity.sv_mrr_date.ToString("yyyy-MM-dd HH:mm:ss");
                this.label17.Text = entity.sv_mrr_desc;
                // The description is repeated as the tooltip so the full text is also available on
                // hover.
                this.label17.ToolTip = entity.sv_mrr_desc;
            }
        }
    }
}
