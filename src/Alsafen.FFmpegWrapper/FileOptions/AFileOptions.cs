/*
 * Collects the options for one file in insertion order and renders them as a command-line
 * fragment: each option's text plus a space, then the quoted path. Subclasses add options through
 * AddOption and may override FileOption to prefix the path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions
{
	public abstract class AFileOptions<T> : IFileOptions<T>
		where T : class, IOption
	{
		readonly IList<T> _Options;
		string _FilePath;

		#region Properties

		public string FilePath
		{
			get { return _FilePath; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("FilePath");

				_FilePath = value;
			}
		}

		public virtual string FileOption
		{
			// Backslash-escapes embedded quotes, so my "clip".avi renders as "my \"clip\".avi"; if
			// FilePath was never set, the result is just two quotes.
			get { return "\"" + (FilePath == null ? null : FilePath.Replace("\"", "\\\"")) + "\""; }
		}

		public string Options
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				foreach (T option in _Options)
					sb.AppendFormat("{0} ", option.OptionString);

				sb.Append(FileOption);

				return sb.ToString();
			}
		}

		#endregion

		#region Constructors

		protected AFileOptions()
		{
			_Options = new List<T>();
		}

		#endregion

		protected void AddOption(T option)
		{
			_Options.Add(option);
		}

		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			return _Options.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
