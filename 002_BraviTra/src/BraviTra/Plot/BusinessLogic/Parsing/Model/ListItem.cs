using System.Collections.Generic;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;

namespace BraviTra.Plot.BusinessLogic.Parsing.Model
{
    [Vb6Reference("ItemListT")]
    class ListItem
    {
        #region Constructors

        [Vb6Reference("Parser.InitList")]
        public ListItem()
        {
            Name = string.Empty;
            Source = ListSourceMode.Static;
            SourceName = string.Empty;
            SourceColumnName = string.Empty;
            ElementText = new List<string>();
        }

        #endregion

        #region Properties

        public string Name
        { get; set; }

        public ListSourceMode Source
        { get; set; }

        [Vb6Reference("SrcName")]
        public string SourceName
        { get; set; }

        [Vb6Reference("SrcColumn")]
        public string SourceColumnName
        { get; set; }

        [Vb6Reference("EltTxt")]
        public List<string> ElementText
        { get; private set; }

        #endregion
    }
}
