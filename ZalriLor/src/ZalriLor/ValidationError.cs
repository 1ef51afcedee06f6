using System;

using NLog;

namespace ZalriLor
{
    /// <summary>
    /// Custom ValidationError used to set errors and type to text box
    /// </summary>
    public partial class ValidationError
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationError"/> class.
        /// </summary>
        public ValidationError()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationError"/> class.
        /// </summary>
        /// <param name="type">Type of the error</param>
        public ValidationError(ErrorTypes type)
            : this()
        {
            this.ErrorType = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationError"/> class.
        /// </summary>
        /// <param name="errorText">The error text.</param>
        /// <param name="errorType">Type of the error.</param>
        public ValidationError(string errorText, ErrorTypes errorType)
            : this(errorType)
        {
            this.Text = errorText;
        }
        string _ErrorText;
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public string Text
        {
            get
            {
                return _ErrorText;
            }
            set
            {
                _ErrorText = value;
            }
        }

        ErrorTypes _ErrorTypes;
        /// <summary>
        /// Gets the type of the error, Set type pass
        /// </summary>
        /// <value>The type of the error.</value>
        public ErrorTypes ErrorType
        {
            get
            {
                return _ErrorTypes;
            }
            set
            {
                _ErrorTypes = value;
            }
        }

        /// <summary>
        /// Gets the error set if value is empty or empty after trim and not error already
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="errorText">The error text.</param>
        /// <param name="errorType">The error type.</param>
        /// <returns></returns>
        public bool SetErrorWhenEmptyValue(string value, string errorText, ErrorTypes errorType)
        {
            bool errorSet = false;
            try
            {
                if (String.IsNullOrEmpty(this.Text) == true)
                {
                    if (String.IsNullOrEmpty(value) == true || String.IsNullOrEmpty(value.Trim()) == true)
                    {
                        this.ErrorType = errorType;
                        this.Text = errorText;
                        errorSet = true;
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(value) == true)
                    {
                        this.Text = this.Text.Replace(@"{0}", errorText);
                        errorSet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return errorSet;
        }
        /// <summary>
        /// Sets the error.
        /// </summary>
        /// <param name="errorText">The error text.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <returns>True if sets error</returns>
        public bool SetError(string errorText, ErrorTypes errorType)
        {
            bool errorSet = false;
            try
            {
                if (String.IsNullOrEmpty(this.Text) == true)
                {
                    this.ErrorType = errorType;
                    this.Text = errorText;
                    errorSet = true;
                }
                else
                {
                    this.Text = this.Text.Replace(@"{0}", errorText);
                    errorSet = true;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return errorSet;
        }
    }
}
