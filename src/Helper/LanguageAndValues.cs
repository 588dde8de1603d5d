/*
 * Picks English or French text from one shared static language setting. LanguageString reads that
 * setting each time its Value is read, so a stored instance follows later language changes.
 * AbstractControlDescriptionProvider makes type descriptors report and build a concrete base type
 * in place of an abstract control type. StringPropertyValuesContainer is marked with it so that it
 * is described as a UserControl. SingleValue and MultipleValues present one or many values through
 * IValues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Helper
{
	public static class LanguageHelper
	{
		/// <summary>
		/// Any string is accepted. One that is neither the English nor the French name makes every
		/// LanguageString.Value return an empty string.
		/// </summary>
		public static string Language { get { return language; } set { language = value; } }
		/// <summary>
		/// Equals is ordinal and case-sensitive, so "english" counts as neither language.
		/// </summary>
		public static bool IsEnglish => language.Equals(english);
		public static bool IsFrancais => language.Equals(francais);

		private static string english = "English";
		private static string francais = "Français";

		private static string language = english;
	}

	public sealed class LanguageString //This abstraction is necessary to allow for String to be passed by reference (i.e. still reflect language change)
	{
		public LanguageString(string englishValue, string frenchValue)
		{
			this.englishValue = englishValue;
			this.frenchValue = frenchValue;
		}

		private string englishValue = string.Empty;
		private string frenchValue = string.Empty;

		public LanguageString()
		{
		}

		/// <summary>
		/// This is computed on every read, not cached. With Language set to "Français", new
		/// LanguageString("Cancel", "Annuler").Value gives "Annuler".
		/// </summary>
		public string Value =>
			LanguageHelper.IsEnglish ? englishValue :
			LanguageHelper.IsFrancais ? frenchValue :
			string.Empty;

		public static LanguageString CancelText = new LanguageString("Cancel", "Annuler");
		public static LanguageString OKText = new LanguageString("OK", "OK");
	}

	public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
	{
		/// <summary>
		/// The provider already registered for TAbstract becomes the parent, and every request not
		/// handled below is passed to it.
		/// </summary>
		public AbstractControlDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(TAbstract))) { }

		public override Type GetReflectionType(Type objectType, object instance)
		{
			// Only the exact type TAbstract is redirected to TBase; subclasses of it fall through
			// to the parent provider.
			if (objectType == typeof(TAbstract))
				return typeof(TBase);

			return base.GetReflectionType(objectType, instance);
		}

		public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
		{
			// A request to create TAbstract builds a TBase instead.
			if (objectType == typeof(TAbstract))
				objectType = typeof(TBase);

			return base.CreateInstance(provider, objectType, argTypes, args);
		}
	}

	public abstract class PropertyValuesContainer<T> : UserControl
	{
		public string Title { get => title; set => title = value; }
		public static String language = "English";
		protected String title;
		public PropertyValuesContainer()
		{

		}
		public PropertyValuesContainer(string name)
		{
			title = name;
		}

		public abstract IValues<T> PossibleValues { get; set; }
		public abstract IValues<T> SelectedValues { get; }
	}

	[TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<StringPropertyValuesContainer, UserControl>))]
	public abstract class StringPropertyValuesContainer : PropertyValuesContainer<string>
	{
		public StringPropertyValuesContainer(string title) : base(title)
		{
		}

		public StringPropertyValuesContainer() : base()
		{
		}
	}

	public class SingleValue<T> : IValues<T>
	{
		private T value;
		public virtual IEnumerable<T> Values
		{
			// A null value yields an empty sequence rather than one null element. A value type is
			// never null, so it always yields one element.
			get => value == null ?
				Enumerable.Empty<T>() : new List<T> { value };
		}
		public T Value { get => value; set => this.value = value; }

		public SingleValue() : base() { }
		public SingleValue(T value) : base() { this.value = value; }

		public override string ToString() => value == null ? string.Empty : value.ToString();
	}

	public class MultipleValues<T> : IValues<T>
	{
		private IEnumerable<T> values;
		public virtual IEnumerable<T> Values { get => values; set => values = value; }

		public MultipleValues()
		{
			values = Enumerable.Empty<T>();
		}
		public MultipleValues(IEnumerable<T> values) : base() { this.values = values; }
		/// <summary>
		/// A null source gives an empty sequence; otherwise the sequence returned by the source's
		/// Values is stored as it is.
		/// </summary>
		public MultipleValues(IValues<T> values)
		{
			//Does not enforce distinctness
			if (values == null)
			{
				this.values = Enumerable.Empty<T>();
			}
			else
			{
				this.values = values.Values;
			}
		}

		/// <summary>
		/// Null entries are skipped, so {"a", null, "b"} prints as "a, b".
		/// </summary>
		public override string ToString() => string.Join(", ", values.Where(v => v != null));
	}
}
