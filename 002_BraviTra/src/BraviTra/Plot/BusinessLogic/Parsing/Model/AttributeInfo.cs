using System;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;

namespace BraviTra.Plot.BusinessLogic.Parsing.Model
{
    [Vb6Reference("AttrInfoT")]
    class AttributeInfo
    {
        #region Constructors

        public AttributeInfo(InputMode inputMode, string promptText)
        {
            if (promptText == null)
            {
                throw new ArgumentNullException("promptText");
            }

            AttributeInputMode = inputMode;
            InputRequestPromptText = promptText;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Input mode of the InputInformation
        /// </summary>
        [Vb6Reference("inpcode")]
        public InputMode AttributeInputMode
        { get; set; }

        /// <summary>
        ///     Prompt text of the InputInformation
        /// </summary>
        [Vb6Reference("prompt")]
        public string InputRequestPromptText
        { get; set; }

        #endregion
    }
}
