/*
 * Static extension methods that turn report, job and file settings into runtime values: integers,
 * owner identities, compiled user-code domains, resolved condition formulas, local and SharePoint
 * file names, and parameter values. Most methods catch exceptions, pass them to
 * ZalriLor.Errors.Handle and return a default such as 0, "" or false; the GetAppDomain pair and
 * GetParentParameters rethrow instead. The file-name methods share a DataTable (edt) and follow a
 * fixed order: they register formulas with AddFormula, set the document folder status to Pending,
 * and only then call FormulaFormatter.FormatFileName. UploadFile and CreateFileName build on
 * EvaluateFileName, and UploadFile also runs CalculateValue for each enabled parameter before it
 * uploads.
 */
using System;
using System.Collections;
using BReport.Expressions;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BReport.Jobs;
using BReport.Interfaces;

namespace BReport
{
	public static class Extensions
	{

		/// <summary>
		/// Uses Convert.ToInt32, so "42" gives 42 and a null object gives 0 rather than
		/// defaultValue; only a failed conversion, such as "abc" or an overflowing number, is
		/// logged and replaced by defaultValue.
		/// </summary>
		public static int ToInt(this object data, int defaultValue)
		{
			int num;
			int result;
			try
			{
				num = Convert.ToInt32(data);
				result = num;
				return result;
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInDevelopmentOrInInstallation, "", false, false);
				num = defaultValue;
			}
			result = num;
			return result;
		}

		/// <summary>
		/// A report yields its VersionId with type ReportVersion, and a job yields its JobId with
		/// type Job. Any other owner, including null, leaves id 0 and type Undefined.
		/// </summary>
		public static void GetIParametersOwnerData(this IParametersOwner owner, out int id, out RTShared.ParametersOwnerTypeList type)
		{
			id = 0;
			type = RTShared.ParametersOwnerTypeList.Undefined;
			try
			{
				if (owner is ReportBase)
				{
					ReportBase reportBase = owner as ReportBase;
					id = reportBase.VersionId;
					type = RTShared.ParametersOwnerTypeList.ReportVersion;
				}
				else if (owner is Job)
				{
					Job job = owner as Job;
					id = job.JobId;
					type = RTShared.ParametersOwnerTypeList.Job;
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInDevelopmentOrInInstallation, "", false, false);
			}
		}

		/// <summary>
		/// Starts from a null domain, so the ref overload always tries to compile a new one; the
		/// result is null when there is no source code or compilation fails.
		/// </summary>
		public static BSource.Domain GetAppDomain(this BSource.ISourceCodeOwner owner, string fileName, bool recompile)
		{
			BSource.Domain domain = null;
			try
			{
				owner.GetAppDomain(ref domain, fileName, recompile);
			}
			catch (Exception)
			{
				throw;
			}
			return domain;
		}


		/// <summary>
		/// An existing appDomain is reused when recompile is false. Otherwise, if the owner has
		/// source code, it is compiled as C# into a new Domain, and appDomain is replaced only when
		/// GenerateAssembly succeeds. The return value tells whether a usable domain is now held in
		/// appDomain.
		/// </summary>
		public static bool GetAppDomain(this BSource.ISourceCodeOwner owner, ref BSource.Domain appDomain, string fileName, bool recompile)
		{
			bool result;
			try
			{
				bool flag = false;
				if (appDomain != null && !recompile)
				{
					flag = true;
				}
				else if (owner.GetSourceCode() != null)
				{
					BSource.Domain domain = new BSource.Domain();
					string assembliesFolder = System.IO.Path.Combine(ZalriLor.Functions.GetAppDataFolder(), "BExternalAssemblies");
					// The suffix is appended with no separator, so fileName "R1" gives a name
					// ending in "BExternalAssemblies" + separator + "R1BReportUserCode".
					domain.Name = string.Concat(System.IO.Path.Combine(assembliesFolder, fileName), "BReportUserCode");
					domain.SourceCodeManager = owner.GetSourceCode();
					domain.SourceCodeManager.SetFileExtent(ZalriLor.FileExtValues.GetCSharp());
					flag = domain.GenerateAssembly(domain.SourceCodeManager.FileExtent, recompile);
					if (flag)
					{
						appDomain = domain;
					}
				}
				// Reached when there is no source code or compilation failed. The previous domain
				// is marked Dirty and the caller's reference is cleared instead of keeping a stale
				// domain.
				if (!flag && appDomain != null)
				{
					appDomain.Dirty = true;
					appDomain = null;
				}
				result = flag;
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Fills ConditionsCodeResolved entry by entry from the expression's conditions, then
		/// recurses into child conditions so the whole tree resolves against the same document
		/// folder. An exception stops resolution silently, leaving later entries untouched. The
		/// method returns false in every case.
		/// </summary>
		public static bool ResolveCondition(this BFilter.Conditions.Condition condition, BDocuments.DocumentFolder documentFolder, ElleNex.ResolveTypes resolveType)
		{
			try
			{
				if (condition.Expression != null)
				{
					for (int i = 0; i < condition.Expression.Conditions.Count; i++)
					{
						string e = condition.Expression.Conditions[i].ToString();
						// A new FormulaHelper is bound to the folder and its data object for each
						// entry. BeforeClone resolves through BHtmlStyles.Resolve, and every other
						// resolve type goes through GetResolvedFormulaString.
						ElleNex.FormulaHelper formulaHelper = new ElleNex.FormulaHelper();
						formulaHelper.DocumentFolder = documentFolder;
						formulaHelper.DataObject = documentFolder.GetDataObject();
						if (resolveType == ElleNex.ResolveTypes.BeforeClone)
						{
							condition.Expression.ConditionsCodeResolved[i] = ElleNex.BHtmlStyles.Resolve(e, formulaHelper.GetHtmlResolveData(), formulaHelper.GetEvaluateData());
						}
						else
						{
							condition.Expression.ConditionsCodeResolved[i] = formulaHelper.GetResolvedFormulaString(e, resolveType);
						}
					}
				}
				if (condition.Conditions != null)
				{
					for (int j = 0; j < condition.Conditions.Count; j++)
					{
						condition.Conditions[j].ResolveCondition(documentFolder, resolveType);
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Uses a new DataTable when edt is null. A non-blank fileExtension overrides
		/// data.FileExtension. When createNewFile is false the result comes from
		/// BuildLocalUploadFile; otherwise it is a download path. Errors are logged and give "".
		/// </summary>
		public static string EvaluateFileName(this ElleNex.LocalFileData data, BSource.Domain app, bool lockFile, bool tempFile, string fileExtension, DataTable edt, bool createNewFile)
		{
			string result = "";
			try
			{
				if (edt == null)
				{
					edt = new DataTable();
				}
				edt.AddFormula(data.RelativeDirectory, true, ElleNex.ResolveTypes.BeforeClone, "");
				edt.AddFormula(data.RelativeFileName, false, ElleNex.ResolveTypes.BeforeClone, "");
				edt.AddFormula(data.LocalFileName, false, ElleNex.ResolveTypes.BeforeClone, "");
				// The status must be Pending before FormatFileName runs, so the formulas just
				// registered are evaluated for this call.
				edt.DocumentFolder.Status = BDocuments.DocumentFolder.ReportDocStatusList.Pending;
				string fileName = BDocuments.FormulaFormatter.FormatFileName(data.RelativeFileName, edt);
				string directory = BDocuments.FormulaFormatter.FormatFileName(data.RelativeDirectory, edt);
				string extension = string.IsNullOrWhiteSpace(fileExtension) ? data.FileExtension : fileExtension;
				// With no IfExist setting, flag stays true and BuildLocalDownloadFile2 builds the
				// name from directory and extension only. With IfExist set, Overwrite makes
				// BuildLocalDownloadFile force the existing name, and other actions pass false.
				// Automatic-naming uploads and temp files take the auto-named path whatever
				// IfExist says.
				if (createNewFile)
				{
					bool forceExistingFileName = false;
					bool flag = true;
					if (data.IfExist != null)
					{
						flag = false;
						switch (data.IfExist.Action)
						{
							case ElleNex.IfExist.IfExistAction.Overwrite:
								forceExistingFileName = true;
								break;
							case ElleNex.IfExist.IfExistAction.Merge:
							{
								string file = BDocuments.FormulaFormatter.FormatFileName(data.LocalFileName, edt);
								break;
							}
						}
					}
					if (flag || data.DeliveryFileType == ElleNex.DeliveryFileTypes.ExternalUploadAutomaticNaming || tempFile)
					{
						result = ZalriLor.FilesGlobalDefinitions.BuildLocalDownloadFile2(directory, extension);
					}
					else
					{
						result = ZalriLor.FilesGlobalDefinitions.BuildLocalDownloadFile(fileName, directory, extension, "", forceExistingFileName);
					}
				}
				else
				{
					result = ZalriLor.FilesGlobalDefinitions.BuildLocalUploadFile(fileName, directory, extension);
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInExecution, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// For ZIP compression the existing file is first placed under a temp name, zipped into a
		/// name with the ZIP extension, and the temp copy is deleted. The zip then becomes the file
		/// uploaded. Errors are logged and return false.
		/// </summary>
		public static bool UploadFile(this DalviRex.SharePointFileData data, BSource.Domain app, string existingFile, bool moveExistingFile, DataTable edt, out string createdFileName)
		{
			bool result = false;
			createdFileName = "";
			try
			{
				if (edt == null)
				{
					edt = new DataTable();
				}
				if (data.Compress.Type == ElleNex.Compress.Compression.ZIP)
				{
					createdFileName = data.EvaluateFileName(app, true, true, "", edt, true);
					if (!string.IsNullOrWhiteSpace(createdFileName))
					{
						// The third argument is the inverse of moveExistingFile.
						result = ZalriLor.FilesGlobalDefinitions.MoveDownloadedFileToUploadFile(existingFile, createdFileName, !moveExistingFile);
						if (result)
						{
							string zipFileName = data.EvaluateFileName(app, true, true, ZalriLor.FileExtValues.ZIP, edt, true);
							string tempFile = createdFileName;
							result = ZalriLor.FilesGlobalDefinitions.ZipFile(zipFileName, data.Compress.Password, createdFileName);
							if (result)
							{
								existingFile = zipFileName;
								createdFileName = existingFile;
							}
							ZalriLor.FilesGlobalDefinitions.DeleteTempFile(tempFile);
						}
					}
				}
				// Registers the folder, relative and local names so the FormatFileName calls below
				// can resolve them.
				edt.AddFormula(data.FolderPath, true, ElleNex.ResolveTypes.BeforeClone, "");
				edt.AddFormula(data.RelativeFileName, false, ElleNex.ResolveTypes.BeforeClone, "");
				edt.AddFormula(data.LocalFileName, false, ElleNex.ResolveTypes.BeforeClone, "");
				IDictionary<string, object> dictionary = new Dictionary<string, object>();
				using (IEnumerator<FilterComponents.Parameter> enumerator = data.Parameters.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						FilterComponents.Parameter current = enumerator.Current;
						if (current.Enabled)
						{
							// Each enabled parameter is recalculated against the current data row,
							// and its first value is stored under its name in the metadata passed
							// to the upload. If CalculateValue leaves Values empty, for example
							// when a UserCode source name is blank, Values[0] throws and the whole
							// upload returns false.
							CalculateValue(current, data.Parameters, app, edt.DataRow);
							dictionary[current.Name] = current.Values[0];
						}
					}
				}
				edt.DocumentFolder.Status = BDocuments.DocumentFolder.ReportDocStatusList.Pending;
				string uploadFileName = BDocuments.FormulaFormatter.FormatFileName(data.RelativeFileName, edt);
				// Makes sure the name carries a "{0}" placeholder. For example, "Sales.xlsx"
				// becomes "{0}Sales.xlsx", and with SubSite "team/" it becomes
				// "team/{0}Sales.xlsx".
				if (!uploadFileName.Contains("{0}"))
				{
					uploadFileName = string.Concat("{0}", uploadFileName);
				}
				uploadFileName = string.Concat(data.SubSite, uploadFileName);
				if (!uploadFileName.Contains("{0}"))
				{
					uploadFileName = string.Concat("{0}", uploadFileName);
				}
				string folderPath = BDocuments.FormulaFormatter.FormatFileName(data.FolderPath, edt);
				result = BDataManager.FileProcess.UploadToSharePointServer(data, uploadFileName, folderPath, existingFile, dictionary, data.IfExist, data.KeepFileNameWhenUploading);
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInExecution, "", false, false);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Refreshes parameter.Values from the source chosen by ValueSource, with ValueSourceData
		/// holding the variable, parameter or column name. A source type without a case leaves
		/// Values as it was. A BDataManager.Parameter also gets its Value set to the first entry.
		/// Returns true unless an exception was raised and handled.
		/// </summary>
		public static bool CalculateValue(this FilterComponents.Parameter parameter, FilterComponents.Parameters parameters, BSource.Domain app, System.Data.DataRow values)
		{
			bool result = false;
			try
			{
				switch (parameter.ValueSource)
				{
				case FilterComponents.Parameter.ValueSourceTypes.ConstantValue:
					parameter.SetValueInValues(true);
					break;
				case FilterComponents.Parameter.ValueSourceTypes.UserCode:
					parameter.Values.Clear();
					// A blank variable name leaves Values empty. DefaultValue is filled from the
					// domain only when it is still null.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(parameter.ValueSourceData)))
					{
						object codeResult = app.GetVariable(Convert.ToString(parameter.ValueSourceData)).Value;
						parameter.Values.Add(codeResult);
						if (parameter.DefaultValue == null)
						{
							parameter.DefaultValue = BSource.SourceExtensions.GetDataDefaultValue(app, Convert.ToString(parameter.ValueSourceData));
						}
					}
					break;
				case FilterComponents.Parameter.ValueSourceTypes.ReportProperties:
				{
					parameter.Values.Clear();
					// Falls back to the parameter's own parent collection when none is passed. A
					// missing source name throws, with the resource text followed by the name, and
					// the method returns false. Values are copied in order.
					if (parameters == null)
					{
						parameters = parameter.ParentObject as FilterComponents.Parameters;
					}
					if (parameters != null)
					{
						string parameterName = Convert.ToString(parameter.ValueSourceData);
						if (!parameters.Contains(parameterName))
						{
							throw new ApplicationException(BSystemsRS.S(23341) + parameterName);
						}
						for (int i = 0; i < parameters[parameterName].Values.Count; i++)
						{
							parameter.Values.Add(parameters[parameterName].Values[i]);
						}
						if (parameter.DefaultValue == null)
						{
							parameter.DefaultValue = parameters[parameterName].DefaultValue;
						}
					}
					break;
				}
				case FilterComponents.Parameter.ValueSourceTypes.SubreportParametersID:
				{
					parameter.Values.Clear();
					// Always uses the parent collection and ignores the argument, then reads from
					// the owning job's parameters. Outside a job step, parentParameters is null
					// and Values stays empty. A non-Parameters parent makes this call fail, so the
					// method returns false.
					parameters = parameter.ParentObject as FilterComponents.Parameters;
					FilterComponents.Parameters parentParameters = parameters.GetParentParameters();
					if (parentParameters != null)
					{
						string parameterName = Convert.ToString(parameter.ValueSourceData);
						if (!parentParameters.Contains(parameterName))
						{
							throw new ApplicationException(BSystemsRS.S(23341) + parameterName);
						}
						for (int j = 0; j < parentParameters[parameterName].Values.Count; j++)
						{
							parameter.Values.Add(parentParameters[parameterName].Values[j]);
						}
					}
					break;
				}
				case FilterComponents.Parameter.ValueSourceTypes.FromDataFlow:
					parameter.Values.Clear();
					// Reads the named column of the given row; an unknown column throws, so the
					// method returns false.
					parameter.Values.Add(values[Convert.ToString(parameter.ValueSourceData)]);
					break;
				case FilterComponents.Parameter.ValueSourceTypes.FileProcessorActualFile:
					parameter.Values.Clear();
					// "FileProcessLocal" adds a single null. "LocalFileA" asks the owning report
					// or job for the parameter's last stored value and applies it through
					// SetAssociatedValues; a null is added only when no such owner is reachable.
					// Any other text leaves Values empty.
					switch (Convert.ToString(parameter.ValueSourceData).Trim())
					{
						case "FileProcessLocal":
							parameter.Values.Add(null);
							break;
						case "LocalFileA":
						{
							if (parameters == null)
							{
								parameters = parameter.ParentObject as FilterComponents.Parameters;
							}
							bool flag = false;
							if (parameters != null && parameters.ParentObject != null && parameters.ParentObject is IParametersOwner)
							{
								IParametersOwner owner = parameters.ParentObject as IParametersOwner;
								ArrayList associatedValues = null;
								if (owner.GetParameterLastValue(parameter.Name, ref associatedValues))
								{
									parameter.SetAssociatedValues(associatedValues);
								}
								flag = true;
							}
							if (!flag)
							{
								parameter.Values.Add(null);
							}
							break;
						}
					}
					break;
				}
				if (parameter.Values != null)
				{
					if (parameter.Values.Count > 0 && parameter is BDataManager.Parameter)
					{
						((BDataManager.Parameter)parameter).Value = parameter.Values[0];
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.Unknown, "", false, true);
			}
			return result;
		}

		/// <summary>
		/// Evaluates the target name, treating it as a temp file whenever compression is used, and
		/// moves or copies existingFile there. For ZIP it then zips into a second name with the ZIP
		/// extension and deletes the uncompressed temp file. On success data.LocalFileName is
		/// updated, so later evaluations see the new name. A blank name, a failed move or a failed
		/// zip gives false.
		/// </summary>
		public static bool CreateFileName(this ElleNex.LocalFileData data, BSource.Domain app, string existingFile, bool moveExistingFile, DataTable edt, out string createdFileName)
		{
			bool result = false;
			createdFileName = "";
			try
			{
				createdFileName = data.EvaluateFileName(app, true, data.Compress.Type != ElleNex.Compress.Compression.DoNotUse, "", edt, true);
				if (!string.IsNullOrWhiteSpace(createdFileName))
				{
					result = ZalriLor.FilesGlobalDefinitions.MoveDownloadedFileToUploadFile(existingFile, createdFileName, !moveExistingFile);
					if (result)
					{
						if (data.Compress.Type == ElleNex.Compress.Compression.ZIP)
						{
							string zipFileName = data.EvaluateFileName(app, true, false, ZalriLor.FileExtValues.ZIP, edt, true);
							string tempFile = createdFileName;
							result = ZalriLor.FilesGlobalDefinitions.ZipFile(zipFileName, data.Compress.Password, createdFileName);
							if (result)
							{
								createdFileName = zipFileName;
							}
							ZalriLor.FilesGlobalDefinitions.DeleteTempFile(tempFile);
						}
					}
				}
				if (result)
				{
					data.LocalFileName = createdFileName;
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInExecution, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// Handles only constant-value sources; any other type, or a null vf, returns "". It finds
		/// «…» placeholders, loads each value into edt.ContainValues unless it is already there,
		/// and substitutes the values into vf.Value.
		/// </summary>
		public static string ParseAndEvaluate(this BDataManager.ValueFromFunction vf, DataTable edt)
		{
			string result = "";
			try
			{
				if (vf != null)
				{
					if (vf.Type == FilterComponents.Parameter.ValueSourceTypes.ConstantValue)
					{
						string expression = vf.Value;
						// Matches are found on this rewritten copy, but replacements are applied
						// to the original vf.Value at the same positions.
						foreach (Col.BListItem current in Col.BExtensions.GetAsBListCollection(FilterComponents.Parameter.ValueSourceTypes.ConstantValue))
						{
							expression = expression.Replace(Convert.ToString(current.Value), ZalriLor.StringExtensions.Replace_Character(current.Value, '¬', '\u00AD', false));
						}
						string pattern = ZalriLor.GlobalDefinitions.SeparationSymbol("«", '«', '»');
						Regex regex = ZalriLor.GlobalDefinitions.CreateRegExForPlaceToSubstituteConstantParameters(pattern);
						MatchCollection matchCollection = regex.Matches(expression);
						expression = vf.Value;
						if (matchCollection != null && matchCollection.Count > 0)
						{
							// Replaces from the last match to the first so earlier match indexes
							// stay valid. For example, with matches at 0 and 10, replacing at 10
							// first cannot shift the match at 0.
							for (int i = matchCollection.Count - 1; i > -1; i--)
							{
								Match match = matchCollection[i];
								string placeholder = BDocuments.FormulaFormatter.RemoveSeparationSymbolsToSubstituteConstantParameters(expression, match.Index, match.Length);
								if (edt.ContainValues == null || !edt.ContainValues.Contains(placeholder))
								{
									DataTableExtensions.GetParametersValues(edt, placeholder, false, ElleNex.ResolveTypes.BeforeClone, vf.DefaultValue);
								}
								edt.DocumentFolder.Status = BDocuments.DocumentFolder.ReportDocStatusList.Pending;
								BDataManager.ReplaceHelper.ReplaceAt(ref expression, match.Index, match.Length, Convert.ToString(edt.ContainValues[placeholder].Value), "", "");
							}
						}
						result = expression;
					}
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInExecution, "", false, false);
			}
			return result;
		}

		/// <summary>
		/// Returns the job's parameters only when the collection belongs to a report running as a
		/// job step; otherwise it returns null. Exceptions are rethrown, so a null collection fails
		/// in the caller.
		/// </summary>
		public static FilterComponents.Parameters GetParentParameters(this FilterComponents.Parameters parameters)
		{
			FilterComponents.Parameters result = null;
			try
			{
				if (parameters.ParentObject != null)
				{
					if (parameters.ParentObject is ReportBase)
					{
						ReportBase reportBase = parameters.ParentObject as ReportBase;
						if (reportBase != null && reportBase.JobStepOwner != null && reportBase.JobStepOwner is JobStep)
						{
							JobStep jobStep = reportBase.JobStepOwner as JobStep;
							result = jobStep.Job.Parameters;
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Resolves one value according to vf.Type and returns it as a string. A null result, or
		/// the FileProcessorActualFile type, gives "". A constant that is a parameter placeholder
		/// is loaded into edt.ContainValues when absent and read from there; a plain constant
		/// passes through unchanged.
		/// </summary>
		public static string Evaluate(this BDataManager.ValueFromFunction vf, DataTable edt)
		{
			string result = "";
			try
			{
				if (vf != null)
				{
					object obj = null;
					switch (vf.Type)
					{
						case FilterComponents.Parameter.ValueSourceTypes.ConstantValue:
							if (ZalriLor.FilesGlobalDefinitions.IsSeparationSymbolForParameter(vf.Value))
							{
								if (edt.ContainValues == null || !edt.ContainValues.Contains(vf.Value))
								{
									DataTableExtensions.GetParametersValues(edt, vf.Value, false, ElleNex.ResolveTypes.BeforeClone, vf.DefaultValue);
								}
								edt.DocumentFolder.Status = BDocuments.DocumentFolder.ReportDocStatusList.Pending;
								obj = edt.ContainValues[vf.Value].Value;
							}
							else
							{
								obj = vf.Value;
							}
							break;
						case FilterComponents.Parameter.ValueSourceTypes.UserCode:
							// The remaining types read a variable from the compiled domain, the
							// first value of a report parameter, a column of the current row, or a
							// query variable. A missing name is logged and gives "".
							obj = edt.AppDomain.GetVariable(vf.Value).Value;
							break;
						case FilterComponents.Parameter.ValueSourceTypes.ReportProperties:
							obj = edt.Parameters[vf.Value].Values[0];
							break;
						case FilterComponents.Parameter.ValueSourceTypes.FromDataFlow:
							obj = edt.DataRow[vf.Value];
							break;
						case FilterComponents.Parameter.ValueSourceTypes.FromQueryToDataBase:
							obj = edt.Variables[vf.Value].Value;
							break;
						case FilterComponents.Parameter.ValueSourceTypes.FileProcessorActualFile:
							break;
						default:
							obj = vf.Value;
							break;
					}
					if (obj != null)
					{
						result = Convert.ToString(obj);
					}
				}
			}
			catch (Exception ex)
			{
				ZalriLor.Errors.Handle(ex, ZalriLor.ErrorTypes.ErrorInExecution, "", false, false);
			}
			return result;
		}
	}
}
