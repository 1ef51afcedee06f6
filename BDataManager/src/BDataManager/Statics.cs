/*
 * Process-wide holder, reached through GetInstance, for one SavedConnectionData callback whose ref
 * parameters let a handler return a full connection string, display text and success flag.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using ZalriLor;
using static ZalriLor.Extensions;
using FilterComponents;
using static FilterComponents.Parameter;
using FilterComponents.Resolver;
namespace BDataManager
{
    public sealed class Statics
    {
        private static Statics privInstance;

        private Statics() { }
        public delegate void SavedConnectionData(ConnectionData cnn, int id, ref string fullConnectionString, ref string displayString, ref bool result);

        private SavedConnectionData proConnectionDataEvent;
        public SavedConnectionData ConnectionDataEvent
        {
            get { return proConnectionDataEvent; }
            set { proConnectionDataEvent = value; }
        }

        public static Statics GetInstance()
        {
            // The instance is created on the first call, and every later call returns that same
            // instance.
            if (privInstance == null)
                privInstance = new Statics();
            return privInstance;
        }
       
    }
}
