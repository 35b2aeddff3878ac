/*
 * Declares the text and message service: loading resource strings by index, converting LDF text
 * after a transformation type is chosen, and showing message, error, accept, abort and help
 * dialogs. Most messages are addressed by a base index plus a number; TitleText uses base 1450 and
 * Line uses base 1550, each with small error numbers.
 */
using BraviTra.Plot.Common.Enums;
using System.Windows.Forms;

namespace BraviTra.Plot.BusinessLogic
{
    interface ITranslator
    {
        /// <summary>
        /// The OemConform default is a constant compiled into each call site that omits the
        /// argument.
        /// </summary>
        void InitializeTransformation(LdfTransformationType transformationType = LdfTransformationType.OemConform);
        string LoadString(int resourceIndex);
        string ConvertFromLdf(string sourceValueToConvert);
        LdfTransformationType MaximalSupportedLdfTransformation { get; }

        void ShowMessage(int messageBaseIndex, int messageNumber);
        void ShowMessage(int messageBaseIndex, int messageNumber, MessageBoxButtons buttons);
        void ShowMessage(int messageBaseIndex, int messageNumber, MessageBoxIcon icon);
        void ShowMessage(int messageBaseIndex, int messageNumber, MessageBoxIcon icon, MessageBoxButtons buttons);

        void ShowErrorMessage(int errorMessageBaseIndex, int errorNumber);
        void ShowErrorMessage(int errorMessageBaseIndex, int errorNumber, MessageBoxIcon icon);
        void ShowErrorMessage(int errorMessageBaseIndex, string errorMessage);

        void ShowCriticalErrorMessage(int errorMessageBaseIndex, int errorNumber);
        void ShowFileErrorMessage(int errorMessageBaseIndex, int errorNumber, string filePath);
        void ShowSourceErrorMessage(int dialogStringBaseIndex, int messageTextIndex, string elementOfError, int columnNumberOfError, int rowNumberOfError);

        bool ShowAcceptMessage(int captionIndex, string messageText, bool yesIsDefault);
        bool ShowAbortMessage();

        void ShowHelp(int helpIndex);

        /// <summary>
        /// Unlike the index-based overloads, this one takes the text and title directly and returns
        /// the DialogResult.
        /// </summary>
        System.Windows.Forms.DialogResult ShowMessage(
            string text,
            System.Windows.Forms.MessageBoxButtons buttons,
            string title,
            MessageBoxIcon icon);
    }
}
