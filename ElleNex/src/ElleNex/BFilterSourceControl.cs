/*
 * Gives a DevExpress filter editor a column set and a row criteria that callers assign through
 * Columns and RowCriteria.
 */
using System;

using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Filtering;

namespace ElleNex
{
    public class BFilterSourceControl : IFilteredComponentBase, IFilteredComponent
    {
        public event EventHandler PropertiesChanged;
        public event EventHandler RowFilterChanged;

        public BFilterSourceControl()
        {
        }

        /// <summary>
        /// Both interface forms return the stored collection instead of building one, so they give
        /// null until Columns is set.
        /// </summary>
        public FilterColumnCollection CreateFilterColumnCollection()
        {
            return cols;
        }

        IBoundPropertyCollection IFilteredComponent.CreateFilterColumnCollection()
        {
            return cols;
        }

        FilterColumnCollection cols;
        public FilterColumnCollection Columns
        {
            get
            {
                return this.cols;
            }
            set
            {
                this.cols = value;
            }
        }

        /// <summary>
        /// Starts as null, meaning no row criteria; the setter stores the value as given.
        /// </summary>
        CriteriaOperator rowCriteria = null;
        public CriteriaOperator RowCriteria
        {
            get
            {
                return this.rowCriteria;
            }
            set
            {
                this.rowCriteria = value;
            }
        }
	}
}
