/*
 * Input-file options: only non-null input options, then the path after an -i flag.
 */
using System;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions
{
	public class InputFileOptions : AFileOptions<IInputOption>, IEditableInputFileOptions
	{
		const string INPUT_FILE_PREFIX = "i";

		#region Properties

		public override string FileOption
		{
			// Prefixes the base's quoted path, giving -i "a.avi", so Options puts it after all the
			// options.
			get { return this.FileTypePrefix + " " + base.FileOption; }
		}

		public string FileTypePrefix
		{
			get { return "-i"; }
		}

		#endregion

		#region Constructors

		public InputFileOptions()
		{}

		#endregion

		public void Add(IInputOption option)
		{
			if (option == null)
				throw new ArgumentNullException("option");

			AddOption(option);
		}

	}
}
