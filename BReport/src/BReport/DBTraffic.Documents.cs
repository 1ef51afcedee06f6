using System.Data;
using RTShared;

namespace BReport {
    public partial class DBTraffic {
        public static DataTable DataTreeGet(Activities activity) {
            return _conn.DataTreeGet(activity);
        }
    }
}
