using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Col
{
	/// <summary>
	/// Класс, описывающий переопределённую коллекцию элементов перечисления BListItem
	/// </summary>
	public partial class BListCollection : KeyedCollection<string, BListItem>
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public BListCollection() : base() { }

		/// <summary>
		/// Items are keyed by Text, so two items with the same text cannot both be added;
		/// KeyedCollection throws on the duplicate key.
		/// </summary>
		protected override string GetKeyForItem( BListItem item )
		{
			return item.Text;
		}

		public BListItem Add( string text, object value )
		{
			BListItem item = new BListItem( text, value );
			this.Add( item );
			return item;
		}

		public BListItem Add( string text, object value, object tag )
		{
			BListItem item = new BListItem( text, value, tag );
			this.Add( item );
			return item;
		}

		/// <summary>
		/// Возвращает значение свойства Text элемента BListItem по его значению свойства Value
		/// </summary>
		/// <param name="value">Значение свойства Value, по которому ищется необходимый объект BListItem</param>
		/// <returns>Значение свойства Text элемента BListItem или null, в случае если необходимый элемент не найден</returns>
		public string GetValueText(object value)
		{
			// A null value makes Equals throw. The exception is swallowed, so the method returns
			// null just as it does when nothing matches.
			string res = null;
			try
			{
				foreach(BListItem item in this)
				{
					if(value.Equals( item.Value ))
					{
						res = item.Text;
						break;
					}
				}
			}
			catch(Exception)
			{
			}
			return res;
		}

		/// <summary>
		/// Возвращает значение свойства Text элемента BListItem по его значению свойства Tag
		/// </summary>
		/// <param name="tag">Значение свойства Tag, по которому ищется необходимый объект BListItem</param>
		/// <returns>Значение свойства Text элемента BListItem или null, в случае если необходимый элемент не найден</returns>
		public string GetTagText(object tag)
		{
			// Same as GetValueText: a null tag and a missing match both give null.
			string res = null;
			try
			{
				foreach(BListItem item in this)
				{
					if(tag.Equals( item.Tag ))
					{
						res = item.Text;
						break;
					}
				}
			}
			catch(Exception)
			{
			}
			return res;
		}

		public bool ContainsKey( string key )
		{
			return Contains( key );
		}

		public BListItemExtendedProperties ItemByStringKey( string key )
		{
			return new BListItemExtendedProperties( this[key] );
		}

		/// <summary>
		/// Removes the item stored under the key of the given item
		/// </summary>
		public new bool Remove( BListItem item )
		{
			return Remove( item.Text );
		}

		/// <summary>
		/// Returns the key of the first item whose Value equals the value, or null
		/// </summary>
		public string GetKeyByValue( object value )
		{
			foreach(BListItem item in this)
				if(Equals( item.Value, value ))
					return item.Text;
			return null;
		}

		public BListItem[] GetArray() {
			BListItem[] rez = null;
			try {
				// The cast relies on Items being a List; if it is not, the exception is swallowed
				// and null is returned instead of an array.
				List<BListItem> lst = (List<BListItem>)this.Items;
				rez = lst.ToArray();
			}catch(Exception) { 
			}
			return rez;
		}

	}

	/// <summary>
	/// Класс, описывающий отдельный элемент перечисления
	/// </summary>
	public partial class BListItem
	{
        /// <summary>
        /// Поле, описывающие отображаемую строку
        /// </summary>
        private string _text;
        /// <summary>
        /// Поле, описывающие значение, соответсвующее текущему отображаемому значению 
        /// </summary>
        private object _value;
        /// <summary>
        /// Поле, описывающие дополнительную пользовательскую информацию
        /// </summary>
        private object _tag;

        public BListItem()
        {

        }

        public BListItem( string text, object value )
		{
            _text = text;
            _value = value;
		}

        public BListItem( string text, object value, object tag )
		{
            _text = text;
            _value = value;
            _tag = tag;
		}

		/// <summary>
		/// Конструктор, создающий эелмент BListItem на основе Enum значения
		/// </summary>
		/// <param name="value">Значение перечисления Enum</param>
		public BListItem( Enum value )
		{
			
			_text = ZalriLor.Functions.Enum.GetText( value );
			_value = value;
		}


		/// <summary>
		/// Свойство, описывающие отображаемую строку
		/// </summary>
		public string Text
		{
            get { return _text; }
            set { _text = value; }
		}

		/// <summary>
		/// Свойство, описывающие значение, соответсвующее текущему отображаемому значению 
		/// </summary>
		public object Value
		{
            get { return _value; }
            set { _value = value; }
		}

		/// <summary>
		/// Свойство, описывающие дополнительную пользовательскую информацию
		/// </summary>
		public object Tag
		{
            get { return _tag; }
            set { _tag = value; }
		}

		/// <summary>
		/// Переопределённый метод, возвращающий строковое представление объекта - значение свойства Text
		/// </summary>
		/// <returns>Строковое предаставление объекта</returns>
		public object Key
		{
			get { return _text; }
		}

		public object OriginalItem
		{
			get { return this; }
		}

		public override string ToString()
		{
			string res = "";
			try
			{
                res = _text;
			}
			catch(Exception)
			{
				throw;
			}
			return res;
		}
	}

	public sealed class Functions
	{

		#region ListControl

		/// <summary>
		/// Удаляет из выпадающего списка запись, с заданным значением свойства Value
		/// </summary>
		/// <param name="combo">Список, в котором необходимо удалить запись</param>
		/// <param name="value">Значение свойства Value, по которому необходимо удалить запись</param>
		public static bool RemoveListControlItem( System.Windows.Forms.ComboBox combo, object value )
		{
			// Removes only the first item whose Value matches. Returns false when nothing matches
			// and also on any error.
			bool result = false;
			try
			{
				object item = Functions.GetListControlItem( combo, value );
				if( item != null ) { combo.Items.Remove( item ); result = true; }
			}
			catch(Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Находит в выпадающем списке запись, с заданным значением свойства Value
		/// </summary>
		/// <param name="combo">Список, в котором необходимо найти запись</param>
		/// <param name="value">Значение свойства Value, по которому необходимо найти запись</param>
		public static bool FindListControlItem( System.Windows.Forms.ComboBox combo, object value )
		{
			bool result = false;
			try
			{
				// Every item is cast to BListItem; a list holding other item types throws, and the
				// catch reports that as not found.
				for( int i = 0; i < combo.Items.Count; i++ )
				{
					if( ZalriLor.Functions.Object.Compare( ((BListItem)combo.Items[i]).Value, value ) )
					{
						result = true; break;
					}
				}
			}
			catch(Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Возвращает запись, с заданным значением свойства Value
		/// </summary>
		/// <param name="combo">Список, в котором необходимо найти запись</param>
		/// <param name="value">Значение свойства Value, по которому необходимо найти запись</param>
		public static object GetListControlItem( System.Windows.Forms.ComboBox combo, object value )
		{
			object result = null;
			try
			{
				// Returns the list entry itself rather than its Value, so the caller can pass it
				// to Items.Remove.
				for( int i = 0; i < combo.Items.Count; i++ )
				{
					if( ZalriLor.Functions.Object.Compare( ((BListItem)combo.Items[i]).Value, value ) )
					{
						result = combo.Items[i] ; break;
					}
				}
			}
			catch(Exception)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Устанавливает активность в выпадающем списке на запись, с заданным значением свойства Value
		/// </summary>
		/// <param name="combo">Список, в котором необходимо найти запись</param>
		/// <param name="value">Значение свойства Value, по которому необходимо найти запись</param>
		public static bool SelectListControlItem( System.Windows.Forms.ComboBox combo, object value )
		{
			bool result = false;
			try
			{
				for( int i = 0; i < combo.Items.Count; i++ )
				{
					if( ZalriLor.Functions.Object.Compare( ((BListItem)combo.Items[i]).Value, value ) )
					{
						combo.SelectedIndex = i; result = true; break;
					}
				}
				// When nothing matches, the selection is cleared rather than left on the previous
				// entry.
				if( !result ) { combo.SelectedIndex = -1; }
			}
			catch(Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Возвращает выбранную запись
		/// </summary>
		/// <param name="combo">Список, из которого необходимо найти выбранную запись</param>
		public static BListItem GetSelectedListControlItem( System.Windows.Forms.ComboBox combo )
		{
			BListItem result = null;
			try
			{
				result = (BListItem)combo.SelectedItem;
			}
			catch(Exception)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Возвращает свойство Value выбранной записи
		/// </summary>
		/// <param name="combo">Список, из которого необходимо найти выбранную запись</param>
		/// <param name="defaultValue">Значение по умолчанию,если выбранная запись не определна</param>
		public static int GetSelectedListControlItemValue( System.Windows.Forms.ComboBox combo, int defaultValue )
		{
			int result = defaultValue;
			try
			{
				BListItem item = (BListItem)combo.SelectedItem;
				// Values that cannot convert to Int32 fall back to defaultValue through the catch,
				// and so does having no selection.
				if( item != null ) { result = Convert.ToInt32( item.Value ); }
			}
			catch(Exception)
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Возвращает свойство Value выбранной записи
		/// </summary>
		/// <param name="combo">Список, из которого необходимо найти выбранную запись</param>
		/// <param name="defaultValue">Значение по умолчанию,если выбранная запись не определна</param>
		public static string GetSelectedListControlItemValue( System.Windows.Forms.ComboBox combo, string defaultValue )
		{
			string result = defaultValue;
			try
			{
				BListItem item = (BListItem)combo.SelectedItem;
				// Any non-null selected Value is turned into text here; only having no selection,
				// or a failure, returns defaultValue.
				if( item != null ) { result = Convert.ToString( item.Value ); }
			}
			catch(Exception)
			{
				result = defaultValue;
			}
			return result;
		}

		#endregion



		#region Class Col
		public class Col
		{
			#region Линейная таблица

			/// <summary>
			/// Возвращает индекс объекта в линейной таблице по значению value, заданному в определённом методе, в случае если элемент не найден, то метод возвращает -1
			/// </summary>
			public static int GetItemIndex( System.Collections.CollectionBase col, object value )
			{
				// Any error from the lookup is reported as -1, the same result as not found.
				int rez = -1;
				try
				{
					rez = ZalriLor.Functions.Col.IndexOf( col, value );
				}
				catch(Exception)
				{
					rez = -1;
				}
				return rez;
			}

			/// <summary>
			/// Проверяет наличие объекта ELIST в линейной таблице по values, заданному в определённом методе
			/// </summary>
			public static bool FindItem( System.Collections.CollectionBase col, object value )
			{
				bool rez = false;
				try
				{
					// Every element is cast to BListItem, so a collection holding other types
					// reports false.
					foreach(object obj in col)
					{
						if(ZalriLor.Functions.Object.Compare( ((BListItem)obj).Value, value ))
						{
							rez = true; break;
						}
					}
				}
				catch( Exception )
				{
					rez = false;
				}
				return rez;
			}

			/// <summary>
			/// Удаляет из линейной таблицы объект ELIST по значению, заданному в определенном методе
			/// </summary>
			public static bool RemoveItem( System.Collections.CollectionBase col, object value )
			{
				bool rez = false;
				try
				{
					// Any exception from the removal is reported as false.
					rez = ZalriLor.Functions.Col.Remove(col,value);
				}
				catch( Exception )
				{
					rez = false;
				}
				return rez;
			}

			#endregion
		}
		#endregion

	}

}
