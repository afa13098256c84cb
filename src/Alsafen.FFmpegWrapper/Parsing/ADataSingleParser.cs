/*
 * Single-line parser that fills a Data object the caller supplies instead of building a new one:
 * GetObject runs the subclass's UpdateData on the match groups and returns that same instance.
 */
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public abstract class ADataSingleParser<T> : ASingleParser<T>, IDataParser<T> where T : class
    {
        #region Properties
        public T Data { protected get; set; }
        #endregion

        #region Methods
        protected abstract void UpdateData(GroupCollection groups);

        protected sealed override T GetObject(GroupCollection groups)
        {
            UpdateData(groups);

            return Data;
        }
        #endregion
    }
}
