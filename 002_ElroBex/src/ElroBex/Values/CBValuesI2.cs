/*
 * ICBValue is a value parsed from and shown as text, read and set as an object, with Is- flags
 * matching CBValueStates and a cache for spotting changes. ICBValueHost re-evaluates all values,
 * or one by property name.
 */
namespace ElroBex.Values
{
	using System;

	using ElroBex.Util;
	using ElroBex.UI;

	public interface ICBValue
	{
		void Parse(string s);
		string ToDisplayString();
		bool IsDefault { get; }
		bool IsValue { get; }
		bool IsAuto { get; }
		bool IsUndefined { get; }
		bool IsError { get; }
		bool IsCacheSet { get; }
		bool HasCacheChanged(object oval);
		void SetCache(object val);
		void SetCache();
		void ClearCache();
		object GetCache();
		object GetValue();
		void SetValue(object val);
		void SetState(CBValueStates state);
		Type ValueType { get; }
		ICBValue Clone();
		ICBValue NewValue(object val);
	}

	public interface ICBValueHost
	{
		void EvaluateCBValues();
		void EvaluateCBValue(string property);
	}
}
