/*
 * Holds the two attributes of an LDF header, its format version and its transformation type, and
 * moves them to and from a numbered input dialog. Both fields are integers.
 * ReadAndValidatePropertyValuesFromDialog reads and checks field 1 and then field 2, returning the
 * first failing number or 0, while Validate checks the held values only. Unlike the other object
 * definitions here, construction does not require a saved layout, and no method uses the stored
 * target system.
 */
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.UI;
using System;
using System.Linq;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    internal class Header
    {
        /// <summary>
        /// Highest format version accepted, and also the default for a new header.
        /// </summary>
        private const int LdfFormatVersionValue = 3;
        private const int HeaderErrorMessageBaseIndex = 1750;
        private const int AttributeCount = 2;

        private readonly ITranslator mTranslator;
        private readonly ITargetSystem mTargetSystem;

        [Vb6Reference("SetInitDefaults, SetDefaults")]
        public Header(ITranslator translator, ITargetSystem targetSystem)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));
            mTargetSystem = targetSystem ?? throw new ArgumentNullException(nameof(targetSystem));

            // A new header passes the version check. The default transformation passes only if its
            // value lies between 0 and the translator's maximum.
            LdfTransformationType = LdfTransformationType.OemConform;
            LdfFormatVersion = LdfFormatVersionValue;
        }

        [Vb6Reference("Version")]
        public int LdfFormatVersion { get; set; }

        [Vb6Reference("Conversion")]
        public LdfTransformationType LdfTransformationType { get; set; }

        public static int MaximalNumberOfAttributes => AttributeCount;

        /// <summary>
        /// Field 1 gets 3 characters; field 2 and any other number get 1.
        /// </summary>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber) => (attributeNumber == 1) ? 3 : 1;

        /// <summary>
        /// Every field is an integer, so precision is 0 whatever the number.
        /// </summary>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber) => 0;

        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref IDlgGetData getDataDialog)
        {
            getDataDialog.SetValueToInputField(1, LdfFormatVersion);
            getDataDialog.SetValueToInputField(2, (int)LdfTransformationType);
        }

        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex)) { return attributeIndex; }
                if (!PropertyValueValidation(attributeIndex)) { return attributeIndex; }
            }
            return 0;
        }

        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!PropertyValueValidation(attributeIndex)) { return false; }
            }
            return true;
        }

        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 1:
                    {
                        // Versions of 0 or below are refused.
                        if (LdfFormatVersion <= 0 || LdfFormatVersion > LdfFormatVersionValue) { ShowErrorMessage(1); return false; }
                        break;
                    }
                case 2:
                    {
                        // The upper bound comes from the translator's
                        // MaximalSupportedLdfTransformation, not from the enum. A value read from
                        // the dialog is cast to the enum before this check runs.
                        if ((int)LdfTransformationType < 0 || (int)LdfTransformationType > (int)mTranslator.MaximalSupportedLdfTransformation) { ShowErrorMessage(2); return false; }
                        break;
                    }
            }
            return true;
        }

        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool propertyValueRead = false;

            int integerValue = 0;

            int[] integerFieldIndexList = new[] { 1, 2 };

            if (integerFieldIndexList.Contains(inputFieldIndex))
            {
                // Any other field number reads nothing and returns false.
                propertyValueRead = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref integerValue);
            }
            else
            {
                propertyValueRead = false;
            }

            if (propertyValueRead)
            {
                switch (inputFieldIndex)
                {
                    case 1: LdfFormatVersion = integerValue; break;
                    case 2: LdfTransformationType = (LdfTransformationType)integerValue; break;
                    default: propertyValueRead = false; break;
                }
            }

            return propertyValueRead;
        }

        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(HeaderErrorMessageBaseIndex, errorNumber);
        }
    }
}
