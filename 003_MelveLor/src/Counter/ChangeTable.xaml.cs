/*
 * Shows a picker of tables: on load it queries tables and regions on a worker thread, then builds
 * region labels and table blocks on the UI thread. OperateType decides whether idle (0) or busy
 * (1) tables are listed, and OperateTable is left out, so both must be set before the control
 * loads. Clicking a region label filters the blocks and clears the selection. Clicking a block
 * records it in tb, and the confirm click raises Z_Ok and removes the control from
 * PublicResources.MainGrid.
 */
using Selvania.Common;
using Selvania.IBLL.Restaurant;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.Counter
{
    /// <summary>
    /// ChangeTable.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeTable : UserControl
    {
        /// <summary>
        /// Read only while loading: 0 lists idle tables, 1 lists busy ones, and any other value
        /// adds no table blocks at all.
        /// </summary>
        public int OperateType { get; set; }
        /// <summary>
        /// Id of a table excluded by both filters, so it never appears as a choice.
        /// </summary>
        public int OperateTable { get; set; }
        ICateringBLL _cateringBll = new BLL.Restaurant.CateringBLL();

        /// <summary>
        /// Last region label clicked; set by TableLable_SelectHandler.
        /// </summary>
        TableLable tl = null;
        /// <summary>
        /// The chosen block, read by Z_Ok handlers; null until a block is clicked, and reset to
        /// null whenever a region label is clicked.
        /// </summary>
        public TableBlock tb = null;
        public ChangeTable()
        {
            InitializeComponent();
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //关闭键
            PublicResources.MainGrid.Children.Remove(this);
        }

        public event EventHandler Z_Ok = null;
        /// <summary>
        /// Confirm click: with no block chosen it only shows a prompt and the control stays open.
        /// Z_Ok handlers run before the control removes itself, so they can still read tb.
        /// </summary>
        public void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.tb == null)
            {
                PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("请选择桌台", 1000));
            }
            else
            {
                if (Z_Ok != null)
                    Z_Ok(this, e);
                PublicResources.MainGrid.Children.Remove(this);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The query runs off the UI thread; everything that touches controls is pushed back
            // through DispatcherHelper.Invoke.
            ThreadHelper.CreateThread(() =>//查出桌台列表
            {
                CheckResult cr = _cateringBll.GetCashierRegionTableInfo(new CashierRegionTableQueryInfo { queryRegion = true, using_state = 0 });
                DispatcherHelper.Invoke(() =>
               {
                   if (!cr.succeed)
                   {
                       // On failure cr.values is appended to the prompt text, while on success it
                       // is cast to the result model.
                       this.Dispatcher.Invoke(new Action(() => { PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("查询桌台数据失败：" + cr.values)); }));
                   }
                   else//如果查出来桌台数据
                   {
                       var csr = ((CashierRegionTableInfoModel)cr.values);
                       #region 对桌台进行分组

                       if (csr.CateringTablePageList != null)
                       {
                           this.table.Mode = 1;
                           foreach (var ctpl in csr.CateringTablePageList)
                           {
                               // A table is listed only when its state matches OperateType and its
                               // id is not OperateTable; e.g. OperateType 0 with OperateTable 5
                               // lists every idle table except id 5. The local tb shadows the
                               // field, so building blocks never changes the selection.
                               if (ctpl.sv_table_using_state == EnumTableUsingState.IDLE && this.OperateType == 0 && this.OperateTable != ctpl.sv_table_id)
                               {
                                   TableBlock tb = new TableBlock(ctpl);
                                   tb.SelectHandler += new EventHandler(TableBlock_SelectHandler);
                                   this.table.Add(tb);
                               }
                               else if (ctpl.sv_table_using_state == EnumTableUsingState.BUSY && this.OperateType == 1 && this.OperateTable != ctpl.sv_table_id)
                               {
                                   TableBlock tb = new TableBlock(ctpl);
                                   tb.SelectHandler += new EventHandler(TableBlock_SelectHandler);
                                   this.table.Add(tb);
                               }

                           }

                       }

                       #endregion
                       //区域
                       //添加全部选项
                       var d1 = new TableLable(new CateringRegionModel { sv_region_name = "全部" });
                       // The 全部 label is added first, ahead of the queried regions, and uses the
                       // same filter handler.
                       d1.SelectHandler += new EventHandler(TableLable_SelectHandler);
                       this.region.Add(d1);
                       if (csr.CateringRegionList != null && csr.CateringRegionList.Count > 0)
                       {
                           foreach (var crm in csr.CateringRegionList)
                           {
                               TableLable tl = new TableLable(crm);
                               tl.SelectHandler += new EventHandler(TableLable_SelectHandler);
                               this.region.Add(tl);
                           }
                       }
                   }
               });
            });
        }

        /// <summary>
        /// Hides every block, then shows those in the clicked label's region, or all of them when
        /// that label's region id is 0. tb is cleared, so a block chosen before the filter changed
        /// must be chosen again before confirming.
        /// </summary>
        private void TableLable_SelectHandler(object sender, EventArgs e)
        {
            tl = sender as TableLable;
            tb = null;
            foreach (var block in this.table.ContentPanel.Children)
            {
                if (block is TableBlock)
                {
                    (block as TableBlock).SetisShow(false);
                    if (tl.Entity.sv_region_id == 0 || (block as TableBlock).Entity.sv_region_id == tl.Entity.sv_region_id)
                    {
                        (block as TableBlock).SetisShow(true);
                    }
                }
            }
        }

        /// <summary>
        /// Only records the sender; Grid_MouseDown checks it on confirm.
        /// </summary>
        private void TableBlock_SelectHandler(object sender, EventArgs e)
        {
            tb = sender as TableBlock;
        }
    }
}
