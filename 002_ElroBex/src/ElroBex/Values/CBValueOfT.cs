namespace ElroBex.Values
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;

	/// <summary>
	/// A setting with a state. In the Value state the setting is Value; in the Default and Auto
	/// states its host works it out (EvaluateCBValue) and keeps the result in Cached, which may be
	/// shared and is copied before it is changed. A class, so the property grid and the context
	/// menus change the same object the host holds.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(CBValueTypeConverter))]
	[Editor(typeof(CBValuePropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class CBValue<T> : ICBValue
	{
		private T _Value;

		private T _Cached;

		private bool _CacheSet;

		private CBValueStates _State = CBValueStates.Default;

		public CBValue()
		{
		}

		public CBValue(T value)
		{
			this._Value = value;
			this._State = CBValueStates.Value;
		}

		public T Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				this._Value = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public T Cached
		{
			get
			{
				return this._Cached;
			}
		}

		[XmlAttribute("State"), DefaultValue(CBValueStates.Default)]
		public CBValueStates State
		{
			get
			{
				return this._State;
			}
			set
			{
				this._State = value;
			}
		}

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return this._State == CBValueStates.Default;
			}
		}

		[Browsable(false)]
		public bool IsValue
		{
			get
			{
				return this._State == CBValueStates.Value;
			}
		}

		[Browsable(false)]
		public bool IsAuto
		{
			get
			{
				return this._State == CBValueStates.Auto;
			}
		}

		[Browsable(false)]
		public bool IsUndefined
		{
			get
			{
				return this._State == CBValueStates.Undefined;
			}
		}

		[Browsable(false)]
		public bool IsError
		{
			get
			{
				return this._State == CBValueStates.Error;
			}
		}

		[Browsable(false)]
		public bool IsCacheSet
		{
			get
			{
				return this._CacheSet;
			}
		}

		[Browsable(false)]
		public Type ValueType
		{
			get
			{
				return typeof(T);
			}
		}

		public void Parse(string s)
		{
			this._Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(s);
			this._State = CBValueStates.Value;
		}

		/// <summary>
		/// The value in force as text: Value in the Value state, else Cached once it is set, else
		/// the state's name.
		/// </summary>
		public string ToDisplayString()
		{
			object v = this.IsValue ? (object)this._Value : (this._CacheSet ? (object)this._Cached : null);
			if (v == null)
				return this._State.ToString();
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToString(v);
		}

		public bool HasCacheChanged(object oval)
		{
			return !this._CacheSet || !object.Equals(this._Cached, oval);
		}

		public void SetCache(object val)
		{
			this._Cached = val == null ? default(T) : (T)val;
			this._CacheSet = true;
		}

		public void SetCache()
		{
			this._Cached = this._Value;
			this._CacheSet = true;
		}

		public void ClearCache()
		{
			this._Cached = default(T);
			this._CacheSet = false;
		}

		public object GetCache()
		{
			return this._Cached;
		}

		public object GetValue()
		{
			return this._Value;
		}

		public void SetValue(object val)
		{
			this._Value = val == null ? default(T) : (T)val;
			this._State = CBValueStates.Value;
		}

		/// <summary>
		/// A Default or Auto value made a setting starts from a copy of the value in force (Cached,
		/// once the host has worked it out).
		/// </summary>
		public void SetState(CBValueStates state)
		{
			if (state == CBValueStates.Value && !this.IsValue && this._CacheSet)
				this._Value = _Copy(this._Cached);
			this._State = state;
		}

		public ICBValue Clone()
		{
			return (ICBValue)this.MemberwiseClone();
		}

		public ICBValue NewValue(object val)
		{
			return new CBValue<T>(val == null ? default(T) : _Copy((T)val));
		}

		/// <summary>
		/// A copy by T's copy constructor (as new HoldingTabInfo(src)), so a shared cached or style
		/// value is not changed through this one; a T without one is taken as it is.
		/// </summary>
		private static T _Copy(T value)
		{
			System.Reflection.ConstructorInfo copy = typeof(T).GetConstructor(new Type[] { typeof(T) });
			return value == null || copy == null ? value : (T)copy.Invoke(new object[] { value });
		}

		public override string ToString()
		{
			return this.ToDisplayString();
		}

		/// <summary>
		/// A plain value becomes an explicit setting (Value state).
		/// </summary>
		public static implicit operator CBValue<T>(T value)
		{
			return new CBValue<T>(value);
		}

		/// <summary>
		/// The value in force: Value in the Value state or while nothing is cached, else Cached.
		/// </summary>
		public static implicit operator T(CBValue<T> value)
		{
			if (value == null)
				return default(T);
			if (value.IsValue || !value.IsCacheSet)
				return value.Value;
			return value.Cached;
		}
	}
}
