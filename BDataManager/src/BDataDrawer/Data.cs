/*
 * Holds one shared cache of DataItem entries found by key and type, and drops entries not read
 * within a timeout. A timer started by GetInstance sweeps stale entries on a pool thread, so the
 * sweep, the indexer, AddItem and ClearItems all lock the same List; reading an entry refreshes
 * its access time.
 */
using System;
using System.Collections;
using System.Threading;
using System.Timers;
using ZalriLor;
using System.Collections.Generic;

namespace BDataDrawer
{
	public class Data : CollectionBase, System.IDisposable
	{
		static private Data _instance = null;
		
		private System.Timers.Timer _timer;
		
		private int _timeout = 0;

		#region Constructor/Destructor

		private Data(int timeout)
		{
			_timeout = timeout;
			
			_timer = new System.Timers.Timer();
			_timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
			// TimeSpan reads timeout as 100 ns ticks and the * 10000 undoes that, so 30000 gives 3
			// ms times 10000, a 30000 ms interval.
			_timer.Interval = new TimeSpan((long)timeout).TotalMilliseconds * 10000d;
			_timer.Enabled = true;
		}
		
		static public Data GetInstance(int timeout)
		{
			if(_instance == null)
			{
				// Seconds become milliseconds, the unit of Environment.TickCount; once the
				// instance exists, later calls ignore their argument.
				_instance = new Data(timeout * 1000);
			}
			
			return _instance;
		}

		#endregion Constructor/Destructor
		
		private int GetTickCount()
		{
			return Environment.TickCount;
		}
		
		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			int Tick = GetTickCount();
			
			try
			{
				// Walks backwards so a removal does not shift entries still to visit.
				lock(List)
				for(int i = List.Count - 1; i >= 0; i--)
				{
					DataItem DI = (DataItem)List[i];
					
					if((Tick - DI.LastAccess) > _timeout)
					{
						try
						{
							List.Remove(DI);
						}
						catch {}
					}
				}
			}
			catch(Exception ex)
			{
				Errors.Handle(ex, ZalriLor.ErrorTypes.FATAL, "", false, false);
			}
		}

		public DataItem this[string Key, DataType type]
		{
			get
			{
				DataItem Ret = null;
				
				lock(List)
				foreach(DataItem DI in List)
				{
					if(DI.Key.Equals(Key))
					{
						// Every entry is scanned, so with several matches the last one wins; null
						// when none match.
						switch(DI.Type == type)
						{
							case true:
								DI.LastAccess = GetTickCount();
								Ret = DI;
								break;
						}
					}
				}

				return Ret;
			}
		}
		
		public bool AddItem(object obj, string key, DataType type)
		{
			bool Ret = false;
			
			// The indexer takes this lock again, which is allowed because Monitor locks are
			// reentrant; an entry with the same key and type is replaced.
			lock(List)
			try
			{
				DataItem DI = this[key, type];
				
				switch(DI != null)
				{
					case true:
						List.Remove(DI);
						break;
				}
				
				List.Add(new DataItem(key, type, obj));
				
				Ret = true;
			}
			catch{}
			
			return Ret;
		}
		
		public void ClearItems()
		{
			// Each entry is disposed before removal, working from the end so indexes stay valid.
			lock(List)
			while(this.Count > 0)
			{
				((DataItem)List[this.Count - 1]).Dispose();
				List.RemoveAt(this.Count - 1);
			}
		}

        public void Dispose()
        {
            _timer.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
            _timer.Dispose();
            this.ClearItems();
        }
    }
}
