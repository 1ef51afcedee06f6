namespace BReport.Expressions
{
	using System;
	using System.Data;
	using ZalriLor;
	using ElleNex;

	/// <summary>
	/// Holds one row of values for a report's formulas: each parameter, record field and source
	/// property gets its own column, named by a prefix plus its ID, so the expression editor can
	/// evaluate formulas against this table.
	/// </summary>
	public partial class DataTable : System.Data.DataTable
	{
		#region Variables

		#region _parameters
		/// <summary>
		/// A collection of parameters that will be made available to the code expressions.
		/// </summary>
		private FilterComponents.Parameters _parameters;
		#endregion

		#region _columns
		/// <summary>
		/// A collection of columns that will be made available to the code expressions.
		/// </summary>
		private BDataManager.ColumnsCollection _columns;
		#endregion

		#region _codeNamespace
		/// <summary>
		/// The code namespace of the source owner whose properties are made available to the code expressions.
		/// </summary>
		private BSource.CodeNamespace _codeNamespace;

		#endregion

		#region _formulas
		/// <summary>
		/// This is the collection of formuals that are generated from the strings that are entered in the datatable.
		/// </summary>
		private Formulas _formulas;

		#endregion

		#region _parts
		/// <summary>
		/// This is the collection of FormulaParts that are extracted from the formulas collcetion.
		/// </summary>
		private ElleNex.FormulaParts _parts;

		#endregion

		#region _ee
		/// <summary>
		/// This is the exoression that will be used repeatedly to process.
		/// </summary>
		private ElleNex.BExpressionEditor _ee;
		#endregion
		
		#region _dataRow
		/// <summary>
		/// Keeps track of the currently processing datarow.
		/// </summary>
		private System.Data.DataRow _dataRow;
		#endregion
		
		#region _tags
		/// <summary>
		/// This is the collection of tags set by the DocumentUI for this report.
		/// </summary>
		private BDocumentsUI.Tags _tags;
		#endregion
		
		#region _appDomain
		/// <summary>
		/// This holds the current application domain that the calling machine is executing within.
		/// </summary>
		private BSource.Domain _appDomain;
		#endregion

		#endregion
		
		#region Constructors

		public DataTable()
		{

		}

		#endregion

		#region Properties
		#region Parameters
		/// <summary>
		/// A collection of parameters that will be made available to the code expressions.
		/// </summary>
		public FilterComponents.Parameters Parameters
		{
			get
			{
				return _parameters;
			}
		}

		#endregion
		
		#region Formulas
		/// <summary>
		/// This is the collection of formuals that are generated from the strings that are entered in the datatable.
		/// </summary>
		public Formulas Formulas
		{
			get
			{
				return _formulas;
			}

		}

		#endregion
		
		#region Parts
		/// <summary>
		/// This is the collection of FormulaParts that are extracted from the formulas collcetion.
		/// </summary>
		public ElleNex.FormulaParts Parts
		{
			get
			{
				return _parts;
			}
		}

		#endregion

		#region Tags
		/// <summary>
		/// This is the collection of tags set by the DocumentUI for this report.
		/// </summary>
		public BDocumentsUI.Tags Tags
		{
			get
			{
				return _tags;
			}
			set
			{
				_tags = value;
			}
		}

		#endregion
		
		#region DataRow
		/// <summary>
		/// Keeps track of the currently processing datarow.
		/// </summary>
		public System.Data.DataRow DataRow
		{
			get
			{
				return _dataRow;
			}
			set
			{
				_dataRow = value;
			}
		}
		#endregion
		
		#region AppDomain
		/// <summary>
		/// This holds the current application domain that the calling machine is executing within.
		/// </summary>
		public BSource.Domain AppDomain
		{
			get
			{
				return _appDomain;
			}
			set
			{
				_appDomain = value;
			}
		}
		#endregion

		#endregion

		#region Methods
		public bool SetDataRowFieldValue(string field, object value)
		{
			bool ok = false;

			try
			{
				// Throws if DataRow has not been set or the field is not a column of it. The catch
				// rethrows, so this method never returns false; callers must handle the exception.
				this.DataRow[field] = value;
				ok = true;
			}
			catch (Exception)
			{
                throw;
			}

			return ok;
		}
		
		/// <summary>
		/// Adds a formula object to the formula collection.
		/// </summary>
		/// <param name="formula">The formula object to add.</param>
		/// <param name="reset">Set to true if formulas should be cleared before adding.</param>
		/// <param name="resolveType">The method by which source code objects will be resolved.</param>
		/// <param name="returnType">The return type of the formula.</param>
		public void AddFormula(BDataManager.ValueFromFunction formula, bool reset, ElleNex.ResolveTypes resolveType, string returnType)
		{
			try
			{
				// Add the formula text, derived from the formula object to the Expression DataTable.
				if (formula != null)
					this.AddFormula(formula.GetCombinedSource(), reset, resolveType, returnType);
			}
			catch (Exception e)
			{
				// Log the exception
				ZalriLor.Errors.Handle(e, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}
		
		/// <summary>
		/// Adds a formula by string reference.
		/// </summary>
		/// <param name="formula">The formula object to add.</param>
		/// <param name="reset">Set to true if formulas should be cleared before adding.</param>
		/// <param name="resolveType">The method by which source code objects will be resolved.</param>
		/// <param name="returnType">The return type of the formula.</param>
		public void AddFormula(string formula, bool reset, ElleNex.ResolveTypes resolveType, string returnType)
		{
			try
			{
				// If resetting is requested, reset the collection of FormulaParts and Formula objects.
				if (reset)
				{
					// Dropping both collections here makes the null check below rebuild them
					// together, so the formulas and their parts always start empty at the same
					// time.
					_formulas = null;
					_parts = null;
				}

				if (_formulas == null)
				{
					_formulas = new Formulas();
					_parts = new ElleNex.FormulaParts();
				}

				// If the formulas does not exist.
				if (!_formulas.Contains(formula))
				{
					// Add the new formula.
					_formulas.Add(formula, returnType);

					// Setup the extract helper.
					ElleNex.FormulaHelper ExtractFormulaHelper = new ElleNex.FormulaHelper();

					// Extract the formula parts.
					ElleNex.FormulaParts cleanedParts = ExtractFormulaHelper.GetFormulaParts(formula, resolveType);

					// Add these parts to the collection.
					if (!(cleanedParts == null) && cleanedParts.Count > 0)
					{
						// Parts are kept unique by key across all formulas, so a value used by
						// several formulas fills only one column and is resolved only once.
						foreach (ElleNex.FormulaPart part in cleanedParts)
							if (!_parts.Contains(part.Key))
								_parts.Add(part);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so a formula that fails to parse leaves the
				// collections partly filled and the caller is not told.
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}
		
		/// <summary>
		/// Adds a custom field to the datatable.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		/// <param name="type">The type of the field.</param>
		/// <returns>True if the field exists or was added; false otherwise.</returns>
		public bool AddField(string name, System.Type type)
		{
			bool ok = false;

			try
			{
				// Check if the field exist
				if (!this.Columns.Contains(name))
				{
					this.Columns.Add(new System.Data.DataColumn(name, type));
				}

				// Also true when the column already exists; the type of an existing column is not
				// checked against the requested type.
				ok = true;
			}
			catch (Exception ex)
			{
				ok = false;

				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return ok;
		}

		/// <summary>
		/// Adds the parameters as columns to the datatable.
		/// </summary>
		/// <param name="parameters">A parameters collection object.</param>
		/// <param name="resolveType">The method by which to resolve the source code objects.</param>
		/// <returns>True if parameters added; false otherwise.</returns>
		public bool AddParameterCollection(FilterComponents.Parameters parameters, ElleNex.ResolveTypes resolveType)
		{
			bool ok = false;

			try
			{
				// Check if the parameter collection is not null and the parameter collection is not empky
				if ((!(parameters == null)) && (parameters.Count > 0))
				{
					//Set to current parameter collection
					this._parameters = parameters;

					// Define the prefix
					string prefix = "";

					// Check the resolve type
					if (resolveType == ElleNex.ResolveTypes.Source)
					{
						// The prefix depends on the resolve type, so the column name here must
						// match the part key produced when formulas are parsed with the same
						// resolve type. Mixing resolve types gives names that never match.
						prefix = FilterComponents.Parameter.ValueSourceTypes.Parameter.ToString();
					}
					else
					{
						prefix = BDataManager.ValueFromFunctionHelper.ParameterPrefix;
					}

					// Process the parameters 
					for (int i = 0; i < parameters.Count; i++)
					{
						FilterComponents.Parameter parameter = parameters[i];

						// For example, a parameter with ID 5 becomes the column named prefix +
						// "5".
						string name = prefix + parameter.ID.ToString();

						if (!this.Columns.Contains(name))
						{
							this.Columns.Add(new System.Data.DataColumn(name, parameter.Type));
						}
					}
				}

				// True also when the collection is null or empty; in that case the stored
				// parameters are left unchanged.
				ok = true;
			}
			catch (Exception ex)
			{
				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return ok;
		}

		/// <summary>
		/// Adds the columns as columns to the datatable.
		/// </summary>
		/// <param name="columns">A columns collection object.</param>
		/// <param name="resolveType">The method by which to resolve the source code objects.</param>
		/// <returns>True if columns added; false otherwise.</returns>
		public bool AddColumnsCollection(BDataManager.ColumnsCollection columns, ElleNex.ResolveTypes resolveType)
		{
			bool ok = false;
			try
			{
				// Check if the parameter collection is not null and the parameter collection is not empky
				if ((!(columns == null)) && (columns.Count > 0))
				{
					// Set to current parameter collection
					this._columns = columns;

					// Define the prefix
					string prefix = "";

					// Check the resolve type
					if (resolveType == ElleNex.ResolveTypes.Source)
					{
						prefix = FilterComponents.Parameter.ValueSourceTypes.Record.ToString();
					}
					else
					{
						prefix = BDataManager.ValueFromFunctionHelper.RecordsetRowPrefix;
					}

					// Process the columns 
					for (int i = 0; i < columns.Count; i++)
					{
						BDataManager.ColumnData column = columns[i];

						// Unlike the parameter case, there is no check for an existing column, so
						// adding the same collection twice throws a duplicate-column error, which
						// is logged and returns false.
						this.Columns.Add(new System.Data.DataColumn(prefix + column.ID.ToString(), column.Type));
					}
				}
				ok = true;
			}
			catch (Exception ex)
			{
				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
			return ok;
		}
		
		/// <summary>
		/// Attempts to add source code from owner object to the datatable.
		/// </summary>
		/// <param name="sourceOwner">The owner of the source code.</param>
		/// <param name="resolveType">The method by which to resolve the source code objects.</param>
		/// <returns>True if the source owner has a code namespace; false otherwise.</returns>
		public bool AddSourceOwnerData(BSource.ISourceCodeOwner sourceOwner, ElleNex.ResolveTypes resolveType)
		{
			bool ok = false;

			try
			{
				// Do if an object request exist for the owner object
				if (sourceOwner != null)
				{
					// Do if the source owner's code namespace is no null
					if (sourceOwner.CodeNamespace != null)
					{
						// Parse the code areas if none are loaded yet.
						if (sourceOwner.CodeNamespace.ItemAreas.Count == 0)
						{
							BSource.CodeNamespace _namespaceInstance = sourceOwner.CodeNamespace;
							// The parse is done on a local copy of the reference because a ref
							// argument cannot be a property.
							LantaRio.SemanticParser.Parse(ref _namespaceInstance);
						}

						
						// Checked again after parsing because the parse can still leave no code
						// areas, and then no columns are added.
						if(sourceOwner.CodeNamespace.ItemAreas.Count != 0)
						{
							// Set to current code namespace.
							_codeNamespace = sourceOwner.CodeNamespace;
					
							string prefix = "";

							// Check resolve type
							if (resolveType == ElleNex.ResolveTypes.Source)
							{
								prefix = FilterComponents.Parameter.ValueSourceTypes.Property.ToString();
							}
							else
							{
								prefix = BDataManager.ValueFromFunctionHelper.FormulaPrefix;
							}

							// Process the source code's areas 
							foreach (BSource.CodeArea codeArea in _codeNamespace.ItemAreas)
							{
								// Process only class property code areas
								if (codeArea.Type == BSource.CodeAreaTypes.ClassProperty)
								{
									// Get type; a type name the core library does not resolve
									// (such as "int" or a type of another assembly) gives an object column.
									System.Type type = System.Type.GetType(codeArea.ReturnType) ?? typeof(object);

									// Process only properties which are not a formula property
									if (type.Equals(typeof(BDataManager.ValueFromFunction)) == false)
									{
										// Add the formula to the Expression Datatable
										this.Columns.Add(new System.Data.DataColumn(prefix + codeArea.Name, type));
									}
								}
							}
						}
						// Set return value
						ok = true;
					}
				}
			}
			catch (Exception ex)
			{
				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}

			return ok;
		}
		
		/// <summary>
		/// Resets the datatable calculated formula elements.
		/// </summary>
		internal void ClearCalculatedState()
		{
			try
			{
				// Delete all rows
				while (this.Rows.Count > 0)
					this.Rows.RemoveAt(0);
			
				// Reset all the formula parts
				if (this._parts != null)
				{
					// Process the formula parts 
					foreach (ElleNex.FormulaPart part in this._parts)
					{
						// Mark as not calculated
						part.SetIsCalculated(false);
					}
				}

				// Reset all the formula values. This will force a recalculation
				if (this._formulas != null)
				{
					// Process the formulas 
					foreach (Formula formula in this._formulas)
					{
						// Mark as not calculated
						formula.IsCalculated = false;
					}
				}

				// Create new row
				this.Rows.Add(this.NewRow());
			}
			catch (Exception ex)
			{
				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}
		
		/// <summary>
		/// Executes all calculatable formula parts and formulas.
		/// </summary>
		/// <param name="newValues">Whether to start a new row for calculation, or not.</param>
		public void CalculateValues(bool newValues)
		{
			try
			{
				System.Data.DataRow row = null;

				// A new row is also made when the table has none, so the last-row lookup below
				// always has a row to read.
				if (newValues || this.Rows.Count == 0)
					this.ClearCalculatedState();

				row = this.Rows[this.Rows.Count - 1];
			
				// resolve the parts
				foreach (ElleNex.FormulaPart part in this._parts)
				{
					// Qualify formula parts so that calculation can proceed
					if (!part.GetIsCalculated())
					{
						switch (part.SourceType)
						{
								// parameter
							case FilterComponents.Parameter.ValueSourceTypes.Parameter :
							{
								// Set the column value
								row[part.Key] = this._parameters[part.ValueID].Values[0];

								// Set as calculed
								part.SetIsCalculated(true);
								break;
							}

								// object
							case FilterComponents.Parameter.ValueSourceTypes.Property :
							{
								// Set the column value
								row[part.Key] = this.Tags[part.ValueID].Value;

								// Set as calculed
								part.SetIsCalculated(true);
								break;
							}

								// Recordset
							case FilterComponents.Parameter.ValueSourceTypes.Record :
							{
								// Set the column value
								row[part.Key] = this.DataRow[part.ValueID];
							
								// Set as calculed
								part.SetIsCalculated(true);
								break;
							}

								// Variable
							case FilterComponents.Parameter.ValueSourceTypes.Variable :
							{
								// Set the column value
								row[part.Key] = this.AppDomain.GetVariable(part.ValueID).Value;
							
								// Set as calculed
								part.SetIsCalculated(true);
							
								break;
							}
						}
					}
				}

				// resolve the formulas
				foreach (Formula formula in this._formulas)
				{
					// Qualify formula for calculation
					if (!formula.IsCalculated)
					{
						// One editor is created for the table and then reused for every formula,
						// with ReInit changing only its type and text. Only the first formula
						// passes the table to Init.
						if (this._ee == null)
						{
							this._ee = new ElleNex.BExpressionEditor();
						
							this._ee.Init(null, this, System.Type.GetType(formula.Type), formula.Text);
						}
						else
							this._ee.ReInit(System.Type.GetType(formula.Type), formula.Text);
					
					
						// Set the value
						formula.Value = this._ee.GetValue(this.Rows.Count - 1);
					}
				}
			}
			catch (Exception ex)
			{
				// Log the exception
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Error, "", false, false);
			}
		}

		#endregion
	}
}
