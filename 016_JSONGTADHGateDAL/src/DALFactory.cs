/*
 * Provides a lazily created shared factory instance, and separately builds a new SQLite-backed
 * order data-access object for a given shop without needing that instance.
 */
namespace JSON.GTA.DHGate.DAL
{
    public class DALFactory
    {

        private static DALFactory instance = null;

        public static DALFactory EnsureInstance()
        {
            if (instance == null)
            {
                instance = new DALFactory();
            }

            return instance;
        }
        public static IOrderDAL CreateOrderDAL(JSON.GTA.Entity.OnlineShop currentShop)
        {
            return new Sqlite.OrderDAL(currentShop);
        }


    }
}
