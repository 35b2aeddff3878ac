using System.Collections.Generic;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;

namespace BraviTra.Plot.BusinessLogic.Parsing.Model
{
    [Vb6Reference("ImpDataT")]
    class ImportedData
    {
        #region Constructor

        public ImportedData()
        {
            mInputInformationAttributes = new List<AttributeInfo>();
            mParameterVariables = new List<Variable>();
            mSelectionList = new List<ListItem>();
        }

        #endregion

        #region Properties

        [Vb6Reference("objid")]
        public IdentifierType ObjectId
        { get; set; }

        [Vb6Reference("obj")]
        public object RawObject
        { get; set; }

        private List<AttributeInfo> mInputInformationAttributes;

        [Vb6Reference("attr")]
        public List<AttributeInfo> InputInformationAttributes
        {
            get { return mInputInformationAttributes; }
            set { mInputInformationAttributes = value; }
        }

        private List<Variable> mParameterVariables;

        [Vb6Reference("pvars")]
        public List<Variable> ParameterVariables
        {
            get { return mParameterVariables; }
            set { mParameterVariables = value; }
        }

        private List<ListItem> mSelectionList;

        [Vb6Reference("ilist")]
        public List<ListItem> SelectionList
        {
            get { return mSelectionList; }
            set { mSelectionList = value; }
        }

        #endregion
    }
}
