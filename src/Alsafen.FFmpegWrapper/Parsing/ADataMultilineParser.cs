/*
 * Base for parsers that fill a shared result object set through Data and can span several lines.
 */
namespace Alsafen.FFmpegWrapper.Parsing
{
	public abstract class ADataMultilineParser<T> : AParser<T>, IDataParser<T>
		where T : class
	{
		T _data;
		#region IDataParser<T> Members

		public T Data
		{
			set { _data = value; }
			protected get { return _data; }
		}

		#endregion 

		protected void FireParseSuccessful(bool isMultilinePosible)
		{
			// Records whether the next line may continue this block before reporting Data.
			IsMultilinePosible = isMultilinePosible;

			FireParseSuccessful(Data);
		}
	}
}
