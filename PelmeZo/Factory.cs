/*
 * Supplies the app's shared objects. The web services, web end point and data source are built new
 * on every call. The database and the list view model are created on the first request, and that
 * same instance is returned afterwards.
 */
namespace PelmeZo
{
    public class Factory
    {
        public Factory()
        {
        }

        public static IWebServices GetInstanceWebServices()
        {
            return new WebServiceDralelor();
        }

        public static IWebEndPoint GetInstanceWebEndPoint()
        {
            return new WebEndPointMock();
        }

        static IDataBase DatabaseInstance;
        public static IDataBase GetInstanceDataBase()
        {
            // The first call creates the database, and every later caller gets that same object.
            if(DatabaseInstance == null)
            {
                DatabaseInstance = new DataBase();
            }
            return DatabaseInstance;
        }

        public static PelmeZosListViewModel GetInstanceOfListViewModel()
        {
            if (ListViewModel == null)
            {
                ListViewModel = new PelmeZosListViewModel();
            }
            return ListViewModel;
        }

        static PelmeZosListViewModel ListViewModel;

        public static IDataSource GetInstanceDataSource()
        {
            return new DataSource();
        }
    }
}
