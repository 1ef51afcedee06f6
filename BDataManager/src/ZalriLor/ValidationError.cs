namespace ZalriLor
{
    /// <summary>
    /// The names ConnectionData's validation uses for the members of ValidationError.
    /// </summary>
    public partial class ValidationError
    {
        public string Message
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public bool IsValid(string value, string name, ErrorTypes errorType)
        {
            return !SetErrorWhenEmptyValue(value, name, errorType);
        }

        public bool SetInvalid(string name, ErrorTypes errorType)
        {
            return SetError(name, errorType);
        }

        public void AddErrorType(ErrorTypes errorType)
        {
            this.ErrorType = errorType;
        }
    }
}
