/*
 * A lazily created singleton that owns one object for each sync worker and starts or stops them
 * together. BeginAll starts user config, print config, product categories, products, employees and
 * printer associations in that order, and StopAll stops the same six in the same order. Each
 * worker property creates its object on first read and returns that same object afterwards, so
 * BeginAll, StopAll and any other caller all reach one shared worker per kind.
 */
using Selvania.Common;
using Selvania.Model;

namespace MelveLor.View.More.Synchronize
{
    /// <summary>
    /// 数据同步类
    /// </summary>
    public class DataSynchronize
    {
        /// <summary>
        /// Backing field for Instance, filled on its first read.
        /// </summary>
        private static DataSynchronize instance;

        /// <summary>
        /// Private so that Instance is the only way to get an object.
        /// </summary>
        private DataSynchronize() { }
        /// <summary>
        /// 将所有数据同步从云端同步下载到本地
        /// </summary>
        public void BeginAll()
        {
            // Each call goes through its property, so a worker is created here if nothing has read
            // it before.
            SyncUserConfig.Begin();
            SyncPrintConfig.Begin();
            SyncProductCategory.Begin();
            SyncProduct.Begin();
            SyncEmployee.Begin();
            SyncPrinterAssociation.Begin();
        }
        /// <summary>
        /// 停止所有数据同步
        /// </summary>
        public void StopAll()
        {
            // Stopping reads the same properties, so StopAll acts on the workers BeginAll started
            // and creates any that were never read.
            SyncUserConfig.Stop();
            SyncPrintConfig.Stop();
            SyncProductCategory.Stop();
            SyncProduct.Stop();
            SyncEmployee.Stop();
            SyncPrinterAssociation.Stop();
        }
        /// <summary>
        /// 实例对象
        /// </summary>
        public static DataSynchronize Instance { get { return instance ?? (instance = new DataSynchronize()); } }

        /// <summary>
        /// 同步用户设置信息
        /// </summary>
        public SyncUserConfig SyncUserConfig { get { return syncUserConfig ?? (syncUserConfig = new SyncUserConfig()); } }
        /// <summary>
        /// Stays null until SyncUserConfig is first read; the other backing fields below follow the
        /// same pattern.
        /// </summary>
        private SyncUserConfig syncUserConfig;

        /// <summary>
        /// 同步打印配置信息
        /// </summary>
        public SyncPrintConfig SyncPrintConfig { get { return syncPrintConfig ?? (syncPrintConfig = new SyncPrintConfig()); } }
        private SyncPrintConfig syncPrintConfig;

        /// <summary>
        /// 同步商品分类信息
        /// </summary>
        public SyncProductCategory SyncProductCategory { get { return syncProductCategory ?? (syncProductCategory = new SyncProductCategory()); } }
        private SyncProductCategory syncProductCategory;

        /// <summary>
        /// 同步商品信息
        /// </summary>
        public SyncProduct SyncProduct { get { return syncProduct ?? (syncProduct = new SyncProduct()); } }
        private SyncProduct syncProduct;

        /// <summary>
        /// 同步员工数据
        /// </summary>
        public SyncEmployee SyncEmployee { get { return syncEmployee ?? (syncEmployee = new SyncEmployee()); } }
        private SyncEmployee syncEmployee;

        /// <summary>
        /// 同步打印机与打印模板的关系表
        /// </summary>
        public SyncPrinterAssociation SyncPrinterAssociation { get { return syncPrinterAssociation ?? (syncPrinterAssociation = new SyncPrinterAssociation()); } }
        private SyncPrinterAssociation syncPrinterAssociation;
    }
}
