using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.ResourceAccess.GeoSystemAccess;
using log4net;
using System.Reflection;
using System.Text;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Enums;
using System.Text.RegularExpressions;

namespace BraviTra.Plot.BusinessLogic
{
    internal class Translator : ITranslator
    {
        #region Fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int LanguageSpecificTransformationIndex = Constants.CString + 1000;

        private string mLdfTransformationTableForAsciiCodesBigger127;

        #endregion

        #region Properties

        public LdfTransformationType MaximalSupportedLdfTransformation
        {
            get { return LdfTransformationType.None; }
        }

        #endregion

        #region StringMethods

        #region public

        [Vb6Reference("CnvInit")]
        public void InitializeTransformation(LdfTransformationType transformationType = LdfTransformationType.OemConform)
        {
            mLdfTransformationTableForAsciiCodesBigger127 = string.Empty;
            var languageSpecificTransformationTable = GetStringFromResx(LanguageSpecificTransformationIndex, (int)transformationType);
            if (!string.IsNullOrEmpty(languageSpecificTransformationTable))
            {
                mLdfTransformationTableForAsciiCodesBigger127 = Regex.Replace(languageSpecificTransformationTable, "[0-9]", " ");
            }
        }

        public string LoadString(int resourceIndex)
        {
            return GetStringFromResx(resourceIndex);
        }

        public string ConvertFromLdf(string sourceValueToConvert)
        {
            string outputValue = string.Empty;

            var convertTable = mLdfTransformationTableForAsciiCodesBigger127;
            if (string.IsNullOrEmpty(convertTable))
            {
                outputValue = sourceValueToConvert;
            }
            else
            {
                var sourceValueToConvertAsBytes = Encoding.Default.GetBytes(sourceValueToConvert);

                foreach (var byteValue in sourceValueToConvertAsBytes)
                {
                    if (byteValue < 128)
                    {
                        var inputValue = new[] { byteValue };
                        outputValue += Encoding.Default.GetString(inputValue);
                    }
                    else
                    {
                        var convertIndex = byteValue - 128;
                        if (convertIndex > convertTable.Length)
                        {
                            outputValue += " ";
                        }
                        else
                        {
                            outputValue += convertTable.ExtractSubstring(convertIndex, 1);
                        }
                    }
                }
            }

            return outputValue;
        }

        #endregion

        #region private

        public void ShowMessage(
            int messageBaseIndex,
            int messageNumber,
            MessageBoxButtons buttons)
        {
            string messageText = LoadString(messageBaseIndex + messageNumber);
            string messageTitle = LoadString(messageBaseIndex);
            MessageBox.Show(messageText, messageTitle, buttons);
        }

        public void ShowMessage(
            int messageBaseIndex,
            int messageNumber,
            MessageBoxIcon icon,
            MessageBoxButtons buttons)
        {
            string messageText = LoadString(messageBaseIndex + messageNumber);
            string messageTitle = LoadString(messageBaseIndex);
            MessageBox.Show(messageText, messageTitle, buttons, icon);
        }

        public void ShowMessage(int messageBaseIndex, int messageNumber)
        {
            ShowMessage(messageBaseIndex, messageNumber, MessageBoxButtons.OK);
        }

        public void ShowMessage(int messageBaseIndex, int messageNumber, MessageBoxIcon icon)
        {
            ShowMessage(messageBaseIndex, messageNumber, icon, MessageBoxButtons.OK);
        }

        public void ShowErrorMessage(
            int errorMessageBaseIndex,
            int errorNumber)
        {
            ShowErrorMessage(errorMessageBaseIndex, errorNumber, MessageBoxIcon.Warning);
        }

        public void ShowErrorMessage(int errorMessageBaseIndex, string errorMessage)
        {
            if (!string.IsNullOrEmpty(errorMessage))
            {
                string messageTitle = GetStringFromResx(errorMessageBaseIndex);
                MessageBox.Show(errorMessage, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void ShowCriticalErrorMessage(int errorMessageBaseIndex, int errorNumber)
        {
            ShowErrorMessage(errorMessageBaseIndex, errorNumber, MessageBoxIcon.Hand);
        }

        public void ShowFileErrorMessage(int errorMessageBaseIndex, int errorNumber, string filePath)
        {
            string errorMessage = GetStringFromResx(errorMessageBaseIndex, errorNumber) + Environment.NewLine + filePath;
            ShowErrorMessage(errorMessageBaseIndex, errorMessage, MessageBoxIcon.Hand);
        }

        public void ShowSourceErrorMessage(
            int dialogStringBaseIndex,
            int messageTextIndex,
            string elementOfError,
            int columnNumberOfError,
            int rowNumberOfError)
        {
            string messageTitle = GetStringFromResx(dialogStringBaseIndex);
            string messageText = GetStringFromResx(messageTextIndex);
            string positionText = GetStringFromResx(dialogStringBaseIndex + 1) + columnNumberOfError.ToString("#####   ");
            positionText = positionText + GetStringFromResx(dialogStringBaseIndex + 2) + rowNumberOfError.ToString("#####   ");
            messageText = messageText + Environment.NewLine + elementOfError + Environment.NewLine + positionText;
            MessageBox.Show(messageText, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public bool ShowAcceptMessage(int captionIndex, string messageText, bool yesIsDefault)
        {
            bool accepted = false;
            string messageTitle = GetStringFromResx(captionIndex);

            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            if (!yesIsDefault)
            {
                defaultButton = MessageBoxDefaultButton.Button2;
            }

            if (MessageBox.Show(messageText, messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton)
                == DialogResult.Yes)
            {
                accepted = true;
            }
            return accepted;
        }

        [Vb6Reference("AbortDlg")]
        public bool ShowAbortMessage()
        {
            bool accepted = false;
            const int AbortDialogTitleResourceIndex = Constants.CString;
            string messageTitle = GetStringFromResx(AbortDialogTitleResourceIndex);
            const int AbortDialogTextResourceIndex = Constants.CString + 1;
            string text = GetStringFromResx(AbortDialogTextResourceIndex);

            if (MessageBox.Show(text, messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                accepted = true;
            }

            return accepted;
        }

        public void ShowHelp(int helpIndex)
        {
            NativeMethods.GEOS_ET_HtmlHelp(helpIndex);
        }

        public DialogResult ShowMessage(
            string text,
            MessageBoxButtons buttons,
            string title,
            MessageBoxIcon icon)
        {
            return MessageBox.Show(text, title, buttons, icon);
        }

        #region private

        private void ShowErrorMessage(int errorMessageBaseIndex, string text, MessageBoxIcon icon)
        {
            string caption = GetStringFromResx(errorMessageBaseIndex);
            MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }

        public void ShowErrorMessage(int errorMessageBaseIndex, int errorNumber, MessageBoxIcon icon)
        {
            if (errorNumber > 0)
            {
                string text = GetStringFromResx(errorMessageBaseIndex, errorNumber);
                ShowErrorMessage(errorMessageBaseIndex, text, icon);
            }
        }

        private string GetStringFromResx(int baseIndex, int addNumber)
        {
            var currentCulture = GetCurrentDialogLanguage();
            return Resources.LdfParser.ResourceManager.GetString((baseIndex + addNumber).ToString(), currentCulture);
        }

        private string GetStringFromResx(int baseIndex)
        {
            var currentCulture = GetCurrentDialogLanguage();
            return Resources.LdfParser.ResourceManager.GetString(baseIndex.ToString(), currentCulture);
        }

        private CultureInfo GetCurrentDialogLanguage()
        {
#pragma warning disable 252,253
            try
            {
                return new CultureInfo(NativeMethods.GEOS_ET_Translator_GetDialogLocale());
            }
            catch (EntryPointNotFoundException error)
            {
                Log.Error($"Retrieving the dialog culture failed. Error: {error}");
            }
            catch (MissingMethodException error)
            {
                Log.Error($"Retrieving the dialog culture failed. Error: {error}");
            }
            catch (NotSupportedException error)
            {
                Log.Error($"Retrieving the dialog culture failed. Error: {error}");
            }
            catch (DllNotFoundException error)
            {
                Log.Error($"Retrieving the dialog culture failed. Error: {error}");
            }
#pragma warning restore 252,253
            return Thread.CurrentThread.CurrentCulture;
        }
        #endregion
        #endregion StringMethods
        #endregion
    }
}
