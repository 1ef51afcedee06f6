/*
 * RelativeDate holds a date given relative to now, stored as text in which each number is followed
 * by a one-letter marker from Constants. GetData parses Description into the typed fields and a
 * readable phrase in RelativeDateString. GetRelativeValue goes the other way and builds the stored
 * text from the fields. The static GetAbsoluteValue turns stored text, or a value that already
 * converts to a date, into a concrete DateTime. Every parser picks the form by testing for markers
 * in a fixed order: day, then week, then month, and anything else counts as the year form.
 */
using System;
using NLog;


namespace ZalriLor
{
	public partial class RelativeDate
	{
		private int m_intDays;
		private int m_intDayWeek;
		private int m_intWeek;
		private int m_intDayMonth;
		private int m_intMonth;
		private RelativeDateTypes m_enmType;
		/// <summary>
		/// Year form only: holds the day of the month minus one, or 30 for the last day, so that
		/// GetRelativeValue can rebuild the day marker from it.
		/// </summary>
		private int m_intYearMonthDay;
		/// <summary>
		/// Year form offset in years; Reset leaves this field as it is.
		/// </summary>
		private int m_intYear;
		private DateTime m_dtmDate;
		/// <summary>
		/// Time of day parsed by GetData, carried on the date 1900-01-01.
		/// </summary>
		private DateTime m_dtmTime;
		private string m_strRelativeDateString;
		private string m_strDescription;

		public RelativeDate()
		{
		}
		/// <summary>
		/// Only stores the text; GetData must be called to fill the other properties from it.
		/// </summary>
		public RelativeDate( string value ){ this.Description = value; }
		
		#region Properties

		public int Days
		{
			get { return m_intDays; }
			set { m_intDays = value; }
		}

		public int DayWeek
		{
			get { return m_intDayWeek; }
			set { m_intDayWeek = value; }
		}

		public int Week
		{
			get { return m_intWeek; }
			set { m_intWeek = value; }
		}

		public int DayMonth
		{
			get { return m_intDayMonth; }
			set { m_intDayMonth = value; }
		}

		public int Month
		{
			get { return m_intMonth; }
			set { m_intMonth = value; }
		}

		public RelativeDateTypes RelativeDateType
		{
			get { return m_enmType; }
			set { m_enmType = value; }
		}

		public int YearMonthDay
		{
			get { return m_intYearMonthDay; }
			set { m_intYearMonthDay = value; }
		}

		public int Year
		{
			get { return m_intYear; }
			set { m_intYear = value; }
		}

		public DateTime Date
		{
			get { return m_dtmDate; }
			set { m_dtmDate = value; }
		}

		public DateTime Time
		{
			get { return m_dtmTime; }
			set { m_dtmTime = value; }
		}

		public string RelativeDateString
		{
			get { return m_strRelativeDateString; }
			set { m_strRelativeDateString = value; }
		}
		#endregion

		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		/// <summary>
		/// When the value does not convert to a date, empty text gives 1900-01-01 and any other
		/// text is parsed as a relative form on top of dtm as the failed conversion left it.
		/// DateTime.Now is passed to that conversion as its fallback. Any exception while parsing
		/// is swallowed, and dtm as computed up to that point is returned.
		/// </summary>
		public static DateTime GetAbsoluteValue( object value )
		{
			DateTime dtm = DateTime.Now;

			//если значение не является датой
			if( !Functions.Convert.TryToDateTime( value, out dtm, DateTime.Now ) )
			{
				//если колонка строковая
				string strValue = Convert.ToString( value );

				//если поле в базе пустое
				if( Functions.String.IsEmpty( strValue ) )
				{
					dtm = new DateTime( 1900, 1, 1 );
				}
				else
				{
					try
					{
						Hashdata arr = null;
						//если это формат относительной даты day
						if( strValue.IndexOf( RelativeDate.Constants.Day ) > -1 )
						{
							//преобразуем значение в хэш массив
							arr = Functions.String.ToHashEx( strValue, ";pair=," );

							//добавление дня(й) к текущей дате
							dtm = dtm.AddDays( Functions.Convert.ToInt( arr[RelativeDate.Constants.Day] ) );
						}
						//если это формат относительной даты week
						else if( strValue.IndexOf( RelativeDate.Constants.Week ) > -1 )
						{
							//преобразуем значение в хэш массив
							arr = Functions.String.ToHashEx( strValue, "" );
							//переход к началу недели
							dtm = dtm.AddDays( -( (int)dtm.DayOfWeek ) );

							// The week form first steps back to Sunday, because DayOfWeek counts
							// Sunday as 0. For example, on a Wednesday with v=1 and w=1 it goes
							// back 3 days to Sunday, adds 1 day for Monday, then 7 days for next
							// week's Monday.
							dtm = dtm.AddDays( Functions.Convert.ToInt( arr[RelativeDate.Constants.DayWeek] ) );

							dtm = dtm.AddDays( 7 * Functions.Convert.ToInt( arr[RelativeDate.Constants.Week] ) );

						}
						//если это формат относительной даты month
						else if( strValue.IndexOf( RelativeDate.Constants.Month ) > -1 )
						{
							arr = Functions.String.ToHashEx( strValue, "" );
							dtm = new DateTime( dtm.Year, dtm.Month, 1 );
							int intDayMonth = Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] );
							// A day of -1 means the last day of the month. In March with m=0, the
							// code goes to March 1, adds 1 month to reach April 1, then subtracts
							// a day to land on March 31.
							if( intDayMonth == -1 )
							{
								dtm = dtm.AddMonths( Functions.Convert.ToInt( arr[RelativeDate.Constants.Month] ) + 1 );
								dtm = dtm.AddDays( -1 );
							}
							else
							{
								dtm = dtm.AddMonths( Functions.Convert.ToInt( arr[RelativeDate.Constants.Month] ) );
								int intMonth = dtm.Month;
								dtm = dtm.AddDays( intDayMonth - 1 );
								// A day past the month's end spills into the next month, so it is
								// pulled back to the last day. In a 28-day February with z=31, Feb
								// 1 plus 30 days is March 3; the month differs, so March 1 minus a
								// day gives Feb 28.
								if( dtm.Month != intMonth )
								{
									dtm = new DateTime( dtm.Year, dtm.Month, 1 );
									dtm = dtm.AddDays( -1 );
								}
							}
						}
						else
						{
							arr = Functions.String.ToHashEx( strValue, "" );
							// The year form starts on the first of month k of the current year,
							// shifts it by y years, then resolves the day the same way as the
							// month form.
							dtm = new DateTime( dtm.Year, Functions.Convert.ToInt( arr[RelativeDate.Constants.YearMonth] ), 1 );
							dtm = dtm.AddYears( Functions.Convert.ToInt( arr[RelativeDate.Constants.Year] ) );
							int intDayMonth = Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] );
							if( intDayMonth == -1 )
							{
								dtm = dtm.AddMonths( Functions.Convert.ToInt( arr[RelativeDate.Constants.Month] ) + 1 );
								dtm = dtm.AddDays( -1 );
							}
							else
							{
								int intMonth = dtm.Month;
								dtm = dtm.AddDays( intDayMonth - 1 );
								if( dtm.Month != intMonth )
								{
									dtm = new DateTime( dtm.Year, dtm.Month, 1 );
									dtm = dtm.AddDays( -1 );
								}
							}
						}

						// A planned time sets the time of day: the day and week forms start from
						// midnight of their day, as the month and year forms already do, and the
						// stored hours, minutes and seconds are added to it.
						if( strValue.IndexOf( RelativeDate.Constants.Hour ) > -1 )
							dtm = dtm.Date;
						dtm = dtm.AddSeconds( Functions.Convert.ToInt( arr[RelativeDate.Constants.Second] ) );
						dtm = dtm.AddMinutes( Functions.Convert.ToInt( arr[RelativeDate.Constants.Minute] ) );
						dtm = dtm.AddHours( Functions.Convert.ToInt( arr[RelativeDate.Constants.Hour] ) );

					}
					catch( Exception )
					{
					}
				}
			}

			return dtm;
		}

		#region Class Methods

		/// <summary>
		/// Date becomes the current moment and Time becomes DateTime.MinValue, so a form that never
		/// sets them leaves these defaults in place.
		/// </summary>
		public void Reset()
		{
			this.Days = 0;
			this.DayWeek = 0;
			this.Week = 0;
			this.DayMonth = 0;
			this.Month = 0;
			this.RelativeDateType = RelativeDateTypes.Day;
			this.YearMonthDay = 0;
			this.Date = DateTime.Now;
			this.Time = DateTime.MinValue;
			this.RelativeDateString = "";
			this.Description = "";
		}

		/// <summary>
		/// Description is copied into a local before Reset clears it, so the parse still sees the
		/// text while Description itself is empty afterwards. Empty text returns with every field
		/// reset and an empty RelativeDateString.
		/// </summary>
		public void GetData()
		{

			string strRelativeDateString = "";

			string strValue = this.Description;

			this.Reset();

			//создаем хэш массив
			Hashdata arr = null;

			//если пустая строка
			if( Functions.String.IsEmpty( strValue ) )
			{
				return;
			}

			DateTime dtm, dtmPerv;

			try
			{
				//если это формат относительной даты day
				if( strValue.IndexOf( RelativeDate.Constants.Day ) > -1 )
				{
					this.RelativeDateType = RelativeDateTypes.Day;

					//преобразуем значение в хэш массив
					arr = Functions.String.ToHashEx( strValue, ";pair=," );

					//конвертируем в строку
					strRelativeDateString = GetRelativeTypeString( Functions.Convert.ToInt( arr[RelativeDate.Constants.Day] ), "day" );

					this.Days = Functions.Convert.ToInt( arr[RelativeDate.Constants.Day] );

					// Only the day form also fills Date; the week, month and year forms leave Date
					// at the value Reset gave it.
					this.Date = DateTime.Now.AddDays( this.Days );

				}
				//если это формат относительной даты week
				else if( strValue.IndexOf( RelativeDate.Constants.Week ) > -1 )
				{

					this.RelativeDateType = RelativeDateTypes.Week;

					arr = Functions.String.ToHashEx( strValue, "" );

					strRelativeDateString = string.Concat( StringEx.Substring( 1 + Functions.Convert.ToInt( arr[RelativeDate.Constants.DayWeek] ) ), " " );
					strRelativeDateString = string.Concat( strRelativeDateString, GetRelativeTypeString( Functions.Convert.ToInt( arr[RelativeDate.Constants.Week] ), "week" ) );

					this.DayWeek = Functions.Convert.ToInt( arr[RelativeDate.Constants.DayWeek] );
					this.Week = Functions.Convert.ToInt( arr[RelativeDate.Constants.Week] );

				}
				//если это формат относительной даты month
				else if( strValue.IndexOf( RelativeDate.Constants.Month ) > -1 )
				{
					this.RelativeDateType = RelativeDateTypes.Month;

					arr = Functions.String.ToHashEx( strValue, "" );

					strRelativeDateString = string.Concat( strRelativeDateString, MonthDay( Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] ) ), "" );
					strRelativeDateString = string.Concat( strRelativeDateString, GetRelativeTypeString( Functions.Convert.ToInt( arr[RelativeDate.Constants.Month] ), "month" ) );

					this.DayMonth = Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] );
					this.Month = Functions.Convert.ToInt( arr[RelativeDate.Constants.Month] );
				}
				else
				{
					// This inner catch swallows a failure in the year form, for example a month k
					// outside 1..12, so the time step below still runs.
					try
					{
						this.RelativeDateType = RelativeDateTypes.Year;

						arr = Functions.String.ToHashEx( strValue, "" );

						strRelativeDateString = string.Concat( MonthDay( Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] ) ), "" );


						dtm = new DateTime( 1, Functions.Convert.ToInt( arr[RelativeDate.Constants.YearMonth] ), 1 );
						strRelativeDateString = string.Concat( strRelativeDateString, dtm.ToString( "" ), " " );
						strRelativeDateString = string.Concat( strRelativeDateString, GetRelativeTypeString( Functions.Convert.ToInt( arr[RelativeDate.Constants.Year] ), "year" ) );


						if( Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] ) == -1 )
						{
							// Storing 30 for the last day makes the round trip work.
							// GetRelativeValue writes 1 + 30 = 31, and MonthDayValue turns 31 back
							// into -1. For an ordinary day, z=5 is stored as 4 and written back as
							// 5.
							this.YearMonthDay = 30;
						}
						else
						{
							this.YearMonthDay = Functions.Convert.ToInt( arr[RelativeDate.Constants.DayMonth] ) - 1;
						}


						this.Year = Functions.Convert.ToInt( arr[RelativeDate.Constants.Year] );
						// The k marker is a 1-based month and is stored zero-based;
						// GetRelativeValue adds the 1 back.
						this.Month = Functions.Convert.ToInt( arr[RelativeDate.Constants.YearMonth] ) - 1;
					}
					catch( Exception )
					{
					}
				}

				//если задано время
				if( strValue.IndexOf( RelativeDate.Constants.Hour ) > -1 )
				{
					dtmPerv = new DateTime( 1900, 1, 1, Functions.Convert.ToInt( arr[RelativeDate.Constants.Hour] ), Functions.Convert.ToInt( arr[RelativeDate.Constants.Minute] ), Functions.Convert.ToInt( arr[RelativeDate.Constants.Second] ) );
					strRelativeDateString = string.Concat( strRelativeDateString, "", dtmPerv.ToShortTimeString() );
					this.Time = dtmPerv;
				}
				else
				{
					strRelativeDateString = string.Concat( strRelativeDateString, " незапланированно" );
				}

			}
			catch( Exception )
			{
			}

			this.RelativeDateString = strRelativeDateString;
		}


		/// <summary>
		/// Builds the stored relative string from the fields. For the Day type the offset is the
		/// number of calendar days from today to Date.
		/// </summary>
		public string GetRelativeValue()
		{

			string strStringValue = "";

			TimeSpan tsp;

			RelativeDateTypes enmType = this.RelativeDateType;

			switch( enmType )
			{
				case RelativeDateTypes.Day:
					// Subtracting dates rather than moments ignores the time of day. Viewed at
					// 23:00, a Date of tomorrow at 01:00 gives 1, whereas the raw two-hour
					// TimeSpan would give 0 days.
					tsp = this.Date.Date - DateTime.Today;
					int intDay = tsp.Days;
					// Each number is written before its marker, e.g. "5d". The week form gives
					// "2v1w" for DayWeek 2 and Week 1, and the month form gives "-1z0m" for the
					// last day of this month. No h, n or s markers are written, so Time is not
					// part of the result.
					strStringValue = string.Concat( intDay.ToString(), RelativeDate.Constants.Day );
					break;

				case RelativeDateTypes.Week:
					int intDayWeek = this.DayWeek;
					string strDayWeek = intDayWeek.ToString();
					string strDays = RelativeDate.Constants.DayWeek;
					int intWeek = this.Week;
					strStringValue = string.Concat( strDayWeek, strDays, intWeek.ToString(), RelativeDate.Constants.Week );
					break;

				case RelativeDateTypes.Month:
					int intDayMonth = this.DayMonth;
					string strDayMonth = intDayMonth.ToString();
					string strDays2 = RelativeDate.Constants.DayMonth;
					int intMonth = this.Month;
					strStringValue = string.Concat( strDayMonth, strDays2, intMonth.ToString(), RelativeDate.Constants.Month );
					break;

				case RelativeDateTypes.Year:
					// Example: YearMonthDay 30, Month 2 and Year 0 give "-1z3k0y". Since this text
					// contains none of d, w or m, the parsers read it back as the year form.
					string[] strValues = new string[] { MonthDayValue( 1 + this.YearMonthDay ).ToString(), RelativeDate.Constants.DayMonth, ( 1 + this.Month ).ToString(), RelativeDate.Constants.YearMonth, this.Year.ToString(), RelativeDate.Constants.Year };
					strStringValue = string.Concat( strValues );
					break;
			}
			return strStringValue;
		}


		/// <summary>
		/// An offset of 0 gives a fixed word for the day type and a "this" phrase for the other
		/// types, and ±1 give "last" or "next" phrases. Any other value writes its absolute count,
		/// then strType, then a past or future suffix chosen by the sign, e.g. -3 with "week" gives
		/// "3week" plus the past suffix.
		/// </summary>
		static string GetRelativeTypeString( int intValue, string strType )
		{
			switch( intValue )
			{
				case 0:
					if( string.Equals( strType, "day" ) )
					{
						return "сегодня";
					}
					return string.Concat( "в этом ", strType );

				case -1:
					return string.Concat( "в прошлом ", strType );

				case 1:
					return string.Concat( "в следующем ", strType );
			}

			int num;
			if( intValue < 0 )
			{
				num = Math.Abs( intValue );
				return string.Concat( num.ToString(), "", strType, " дней назад" );
			}

			num = Math.Abs( intValue );
			return string.Concat( num.ToString(), "", strType, " дней вперед" );
		}

		/// <summary>
		/// -1 gives the word for the last day; any other value gets an ordinal ending, e.g. 5 gives
		/// "5-го".
		/// </summary>
		static string MonthDay( int intValue )
		{
			string strResult = "";

			if( intValue == -1 )
			{
				strResult = "последнего";
			}
			else
			{
				strResult = string.Format( "{0}-го", intValue );
			}

			return strResult;
		}

		int MonthDayValue( int intValue )
		{
			// 0x1f is 31. Mapping it to -1 means a stored day 31 and "last day" produce the same
			// text, matching the 30 that GetData stores for -1.
			if( intValue == 0x1f ) { return -1; }
			return intValue;
		}

		/// <summary>
		/// Applies the same marker order as the parsers. A null value throws inside the try and
		/// falls back to Day.
		/// </summary>
		public static RelativeDateTypes GetRelativeType( string value )
		{
			RelativeDateTypes rez = RelativeDateTypes.Day;

			try
			{
				if( value.IndexOf( RelativeDate.Constants.Day ) > -1 )
				{
					rez = RelativeDateTypes.Day;

				}
				else if( value.IndexOf( RelativeDate.Constants.Week ) > -1 )
				{
					rez = RelativeDateTypes.Week;
				}
				else if( value.IndexOf( RelativeDate.Constants.Month ) > -1 )
				{
					rez = RelativeDateTypes.Month;
				}
				else
				{
					rez = RelativeDateTypes.Year;
				}

			}
			catch( Exception )
			{
			}

			return rez;
		}

		#endregion


		#region Constants
		/// <summary>
		/// Because the checks run in order, any text containing "d" anywhere is read as the day
		/// form, even if other markers are present as well.
		/// </summary>
		public class Constants
		{
			public const string Day = "d";
			public const string DayWeek = "v";
			public const string DayMonth = "z";
			public const string Week = "w";
			public const string Month = "m";
			public const string YearMonth = "k";
			public const string Year = "y";
			public const string Hour = "h";
			public const string Minute = "n";
			public const string Second = "s";
		}
		#endregion


		/// <summary>
		/// Selects the GetRelativeValue branch; Reset sets Day. The aliases share the same values,
		/// so RelToday equals Day.
		/// </summary>
		public enum RelativeDateTypes
		{
			Day,
			Week,
			Month,
			Year,
			// The tabs of the date filter (ElleNex.BFilterDate) in the same order: a day relative
			// to today, a day of a week, a day of a month and a day of a year.
			RelToday = Day,
			RelCommon = Week,
			RelPeriod = Month,
			RelCustom = Year,
		}

	}
}
