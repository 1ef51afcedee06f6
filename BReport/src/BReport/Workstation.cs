/*
 * Looks up this machine's database id by its DNS host name and caches it as a static instance.
 * GetInstance runs Init only while no instance exists. Init leaves the instance null when the id
 * is not positive, so later calls repeat the database lookup.
 */
using System;
using ZalriLor;
using RTShared.RTDataSets;

namespace BReport
{
    public class Workstation
    {
        private static Workstation _workstation = null;

        private int _id;
        private string _name;

        private Workstation()
        {
        }

        public int ID
        {
            get
            {
                return _id;
            }
            internal set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            internal set
            {
                _name = value;
            }
        }

        private static void Init()
        {
            try
            {
                _workstation = null;
                int workstationId = 0;

                //get the host name:
                string hostName = System.Net.Dns.GetHostName();

                //try if hostname exists already in the database
                workstationId = DBTraffic.WorkstationIDGet(hostName);

                // Only a positive id creates the instance; 0 or below leaves _workstation null.
                if (workstationId > 0)
                {
                    _workstation = new Workstation();
                    _workstation.ID = workstationId;
                    _workstation.Name = hostName;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        public static Workstation GetInstance()
        {
            if (_workstation == null)
            {
                Init();
            }
            return _workstation;
        }
    }
}
