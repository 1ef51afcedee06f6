/*
 * Carries one filter parameter as a settable name, a ParameterTypes kind and an untyped object
 * value.
 */
namespace App.Holders
{
using System;

using BDataManager;
using BEvents;
using BFilter;
using ZalriLor;


	internal class FilterParameter
	{
		public string Parameter { get; set; }
		public FilterComponents.ParameterTypes Type { get; set; }
		public object Value { get; set; }

		public FilterParameter()
		{	
		}
	}
}
