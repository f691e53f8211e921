/*
 * Supplies a fixed list of four product ids by raising OnProductsIdsFetched synchronously from
 * FetchProductsIds, with no store connection involved.
 */
using System.Collections.Generic;

namespace PelmeZo
{
    public class StoreDataSourceMock : IStoreDataSource
    {
        public StoreDataSourceMock()
        {
        }
        public event ProductIdsEventHandler OnProductsIdsFetched;
        public void FetchProductsIds()
        {
            var productsIds = new List<string>()
            {
                "mag01",
                 "com.mm.mag02",
                "com.mm.mag03",
                "android.test.purchased"
            };
            // Without subscribers the call does nothing and the list is discarded.
            if (this.OnProductsIdsFetched != null)
            {
                OnProductsIdsFetched(this,new ProductIdsEventArgs(productsIds));
            }
        }
    }
}
