/*
 * Holds the settings of a plot layout (size, line weights, colour indexes, symbol codes, font
 * types and sizes) and moves them to and from a data-entry dialog whose input fields are numbered
 * 1 to 20. The constructor fills in defaults and picks the grid symbol codes from the current
 * scale. InitializeDialog writes every property into its field, and
 * ReadAndValidatePropertyValuesFromDialog reads the fields back one by one, validating each value
 * right after it is assigned and stopping at the first field that fails. Validate checks the
 * stored values without a dialog. Failures are reported through the translator as numbered
 * messages under one base index.
 */
using System;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.UI;

namespace BraviTra.Plot.BusinessLogic.LdfObjectDefinition
{
    /// <summary>
    /// Класс обеспечивает хранение информации об опциях, 
    /// используемых при построении карты
    /// </summary>
    internal class Layout
    {
        /// <summary>
        /// The constructor rejects null here, so ShowErrorMessage can call it without a check; it
        /// is used only to display validation errors.
        /// </summary>
        private readonly ITranslator mTranslator;

        /// <summary>
        /// Base index sent to the translator together with the error number of each check: 1 for an
        /// empty name, 2 for a width or height below 1 mm, 3 for a font size that is not positive.
        /// </summary>
        private const int LayoutErrorMessageBaseIndex = 1150;

        /// <summary>
        /// PropertyValueValidation tests case 20 as a literal, while the other methods use this
        /// constant, so changing it would separate the title font size check from its field.
        /// </summary>
        private const int AttributeCount = 20;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="translator">Транслятор</param>
        /// <param name="currentScale">Текущий масштаб</param>
        [Vb6Reference("SetInitDefaults, SetDefaults, Class_Initialize")]
        public Layout(ITranslator translator, int currentScale)
        {
            mTranslator = translator ?? throw new ArgumentNullException(nameof(translator));

            // Grid symbol codes depend on the scale: below 750 both become 254, otherwise both
            // stay 249. For example, a scale of 500 gives 254, and a scale of exactly 750 gives
            // 249.
            GridSymbol1Code = 249;
            GridSymbol2Code = 249;
            if (currentScale < 750)
            {
                GridSymbol1Code = 254;
                GridSymbol2Code = 254;
            }

            // Properties not set here keep the type default, so every colour index starts at 0 and
            // LayoutName starts as null. A null name makes Validate fail on attribute 1 until a
            // name is assigned.
            LayoutWidthInMm = 1000;
            LayoutHeightInMm = 700;
            PlotWindowBorderLineWeightIndex = 1;
            GridSymbolLineWeightIndex = 1;
            GridRulerLineWeightIndex = 1;
            NorthSymbolLineWeightIndex = 1;
            TitleTextLineWeightIndex = 2;
            NorthSymbolCode = 253;
            GridRulerFontType = 1;
            TitleTextFontType = 1;
            GridRulerFontSizeInMm = 1.8;
            TitleTextFontSizeInMm = 10;


        }

        /// <summary>
        /// Название макета
        /// </summary>
        public string LayoutName
        {
            // Field 1 of the dialog, read as a string; it must be neither null nor empty to pass
            // validation.
            get; set;
        }

        /// <summary>
        /// Ширина карты в мм
        /// </summary>
        [Vb6Reference("Wi")]
        public double LayoutWidthInMm
        {
            // Field 2, read as a double and shown with 3 decimal places; validation requires at
            // least 1.0 mm.
            get; set;
        }

        /// <summary>
        /// Высота карты в мм
        /// </summary>
        [Vb6Reference("De")]
        public double LayoutHeightInMm
        {
            // Field 3, with the same 1.0 mm minimum and precision as the width; a failure reports
            // the same error number 2.
            get; set;
        }

        /// <summary>
        /// Толщина линии рамки
        /// </summary>
        [Vb6Reference("WinFrmWi")]
        public int PlotWindowBorderLineWeightIndex
        {
            // Fields 4 to 18, from this property through TitleTextFontType, are integer fields 3
            // characters wide, with no decimals and no range check in validation.
            get; set;
        }

        /// <summary>
        /// Толщина линий отметок координат креста
        /// </summary>
        [Vb6Reference("GridSymWi")]
        public int GridSymbolLineWeightIndex
        {
            get; set;
        }

        /// <summary>
        /// Толщина линий обрамления
        /// </summary>
        [Vb6Reference("GridLblWi")]
        public int GridRulerLineWeightIndex
        {
            get; set;
        }

        /// <summary>
        /// Толщина линий элементов условного знака северного указателя
        /// </summary>
        [Vb6Reference("NorthSymWi")]
        public int NorthSymbolLineWeightIndex { get; set; }

        /// <summary>
        /// Толщина линий заголовка
        /// </summary>
        [Vb6Reference("TitleWi")]
        public int TitleTextLineWeightIndex { get; set; }

        /// <summary>
        /// Цвет линии рамки
        /// </summary>
        [Vb6Reference("WinFrmCol")]
        public int PlotWindowBorderColorIndex { get; set; }

        /// <summary>
        /// Цвет линий координатных меток креста
        /// </summary>
        [Vb6Reference("GridSymCol")]
        public int GridSymbolColorIndex { get; set; }

        /// <summary>
        /// Цвет линий обрамления
        /// </summary>
        [Vb6Reference("GridLblCol")]
        public int GridRulerColorIndex { get; set; }

        /// <summary>
        /// Цвет линий условного знака северного указателя
        /// </summary>
        [Vb6Reference("NorthSymCol")]
        public int NorthSymbolColorIndex { get; set; }

        /// <summary>
        ///  Цвет линии заголовка
        /// </summary>
        [Vb6Reference("TitleCol")]
        public int TitleTextColorIndex { get; set; }

        /// <summary>
        /// Код линии координат креста для вертикальной оси
        /// </summary>
        [Vb6Reference("GridSym1")]
        public int GridSymbol1Code { get; set; }

        /// <summary>
        /// Код линии координат креста для горизонтальной оси
        /// </summary>
        [Vb6Reference("GridSym2")]
        public int GridSymbol2Code { get; set; }

        /// <summary>
        /// Код линии условного знака северного указателя
        /// </summary>
        [Vb6Reference("NorthSym")]
        public int NorthSymbolCode { get; set; }

        /// <summary>
        /// Тип шрифта сеточных подписей
        /// </summary>
        [Vb6Reference("GFontTyp")]
        public int GridRulerFontType { get; set; }

        /// <summary>
        /// Тип шрифта заголовка
        /// </summary>
        [Vb6Reference("TFontTyp")]
        public int TitleTextFontType { get; set; }

        /// <summary>
        /// Высота шрифта сеточных подписей в мм
        /// </summary>
        [Vb6Reference("GFontSize")]
        public double GridRulerFontSizeInMm { get; set; }

        /// <summary>
        /// Высот шрифта заголовка в мм
        /// </summary>
        [Vb6Reference("TFontSize")]
        public double TitleTextFontSizeInMm { get; set; }

        /// <summary>
        /// Максимально возможное количество атрибутов
        /// </summary>
        public static int MaximalNumberOfAttributes => AttributeCount;

        /// <summary>
        /// Width of a dialog field in characters: field 1 gets 14, fields 2 and 3 get 9, fields 4
        /// to 18 get 3, and everything else gets 6, including 19, 20 and any number outside 1 to
        /// 20.
        /// </summary>
        [Vb6Reference("FldLen")]
        public int InputFieldLength(int attributeNumber)
        {
            int numberOfChars;

            if (attributeNumber == 1)
                numberOfChars = 14;
            else if ((attributeNumber == 2) || (attributeNumber == 3))
                numberOfChars = 9;
            else if ((attributeNumber >=4) && (attributeNumber <=18))
                numberOfChars = 3;
            else
                numberOfChars = 6;

            return numberOfChars;
        }

        /// <summary>
        /// Decimal places for a field: 3 for width and height, 2 for the two font sizes, and 0 for
        /// every other number, including the string field 1.
        /// </summary>
        [Vb6Reference("FldPrec")]
        public int InputFieldPrecision(int attributeNumber)
        {
            if ((attributeNumber == 2) || (attributeNumber == 3))
                return 3;
            else if ((attributeNumber == 19) || (attributeNumber == AttributeCount))
                return 2;
            else
                return 0;
        }

        /// <summary>
        /// The field numbers here must match the switch in ReadPropertyValuesFromDialog so that a
        /// value read back lands in the same property. Floating-point fields take their decimal
        /// places from InputFieldPrecision.
        /// </summary>
        [Vb6Reference("InstVars")]
        public void InitializeDialog(ref IDlgGetData getDataDialog)
        {
            getDataDialog.SetValueToInputField(1, LayoutName);
            getDataDialog.SetValueToInputField(2, LayoutWidthInMm, InputFieldPrecision(2));
            getDataDialog.SetValueToInputField(3, LayoutHeightInMm, InputFieldPrecision(3));
            getDataDialog.SetValueToInputField(4, PlotWindowBorderLineWeightIndex);
            getDataDialog.SetValueToInputField(5, GridSymbolLineWeightIndex);
            getDataDialog.SetValueToInputField(6, GridRulerLineWeightIndex);
            getDataDialog.SetValueToInputField(7, NorthSymbolLineWeightIndex);
            getDataDialog.SetValueToInputField(8, TitleTextLineWeightIndex);
            getDataDialog.SetValueToInputField(9, PlotWindowBorderColorIndex);
            getDataDialog.SetValueToInputField(10, GridSymbolColorIndex);
            getDataDialog.SetValueToInputField(11, GridRulerColorIndex);
            getDataDialog.SetValueToInputField(12, NorthSymbolColorIndex);
            getDataDialog.SetValueToInputField(13, TitleTextColorIndex);
            getDataDialog.SetValueToInputField(14, GridSymbol1Code);
            getDataDialog.SetValueToInputField(15, GridSymbol2Code);
            getDataDialog.SetValueToInputField(16, NorthSymbolCode);
            getDataDialog.SetValueToInputField(17, GridRulerFontType);
            getDataDialog.SetValueToInputField(18, TitleTextFontType);
            getDataDialog.SetValueToInputField(19, GridRulerFontSizeInMm, InputFieldPrecision(19));
            getDataDialog.SetValueToInputField(AttributeCount, TitleTextFontSizeInMm, InputFieldPrecision(AttributeCount));
        }

        /// <summary>
        /// Returns 0 when all 20 fields were read and validated; otherwise it returns the number of
        /// the first field that could not be read or failed its check. Each property is assigned
        /// before it is validated, so a rejected value stays in the object, and fields after the
        /// failing one keep their previous values. For example, a width of 0.5 stops the loop at 2
        /// and shows error 2, while the name has already been updated from field 1.
        /// </summary>
        [Vb6Reference("ChkGetVars")]
        public int ReadAndValidatePropertyValuesFromDialog(IDlgGetData getDataDialog)
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                // A failed read returns without showing any message; only failed validation
                // reports an error.
                if (!ReadPropertyValuesFromDialog(getDataDialog, attributeIndex))
                {
                    // Если не удалось считать из диалогового окна свойства: информация о макете не полна
                    return attributeIndex;
                }
                if (!PropertyValueValidation(attributeIndex))
                {
                    return attributeIndex;
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks the current property values without a dialog and stops at the first failure, so
        /// at most one error message is shown per call.
        /// </summary>
        [Vb6Reference("ChkVars")]
        public bool Validate()
        {
            for (int attributeIndex = 1; attributeIndex <= MaximalNumberOfAttributes; attributeIndex++)
            {
                if (!PropertyValueValidation(attributeIndex))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only fields 1, 2, 3, 19 and 20 have a rule; every other number is accepted, including
        /// numbers outside 1 to 20. Each failure shows its message before returning false.
        /// </summary>
        [Vb6Reference("ChkVal")]
        private bool PropertyValueValidation(int attributeNumber)
        {
            switch (attributeNumber)
            {
                case 1:
                    if (string.IsNullOrEmpty(LayoutName))
                    {
                        ShowErrorMessage(1);
                        return false;
                    }

                    break;

                case 2:
                    // The lower bound is inclusive: 1.0 passes and 0.999 fails.
                    if (LayoutWidthInMm < 1.0)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }

                    break;

                case 3:
                    if (LayoutHeightInMm < 1.0)
                    {
                        ShowErrorMessage(2);
                        return false;
                    }

                    break;

                case 19:
                    // Zero is rejected as well as negatives, unlike width and height, which accept
                    // any value from 1.0 up.
                    if (GridRulerFontSizeInMm <= 0)
                    {
                        ShowErrorMessage(3);
                        return false;
                    }

                    break;

                case 20:
                    if (TitleTextFontSizeInMm <= 0)
                    {
                        ShowErrorMessage(3);
                        return false;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Reads one field with the type its property needs: string for field 1, int for fields 4
        /// to 18, and double for the rest. The property is assigned only when the read succeeds;
        /// otherwise it keeps its old value and false is returned.
        /// </summary>
        [Vb6Reference("GetVal")]
        private bool ReadPropertyValuesFromDialog(IDlgGetData getDataDialog, int inputFieldIndex)
        {
            bool canReadValueFromInputField = false;
            int intValue = 0;
            double doubleValue = 0;
            string stringValue = string.Empty;
            if (inputFieldIndex == 1)
            {
                canReadValueFromInputField = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref stringValue);
            }
            else if (inputFieldIndex >= 4 && inputFieldIndex <= 18)
            {
                canReadValueFromInputField = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref intValue);
            }
            else
            {
                // Fields 2, 3, 19 and 20 are read here, and so is any index outside 1 to 20, which
                // then reaches the default case below.
                canReadValueFromInputField = getDataDialog.TryGetValueFromInputField(inputFieldIndex, ref doubleValue);
            }

            if (canReadValueFromInputField)
            {
                switch (inputFieldIndex)
                {
                    case 1:
                        LayoutName = stringValue;
                        break;

                    case 2:
                        LayoutWidthInMm = doubleValue;
                        break;

                    case 3:
                        LayoutHeightInMm = doubleValue;
                        break;

                    case 4:
                        PlotWindowBorderLineWeightIndex = intValue;
                        break;

                    case 5:
                        GridSymbolLineWeightIndex = intValue;
                        break;

                    case 6:
                        GridRulerLineWeightIndex = intValue;
                        break;

                    case 7:
                        NorthSymbolLineWeightIndex = intValue;
                        break;

                    case 8:
                        TitleTextLineWeightIndex = intValue;
                        break;

                    case 9:
                        PlotWindowBorderColorIndex = intValue;
                        break;

                    case 10:
                        GridSymbolColorIndex = intValue;
                        break;

                    case 11:
                        GridRulerColorIndex = intValue;
                        break;

                    case 12:
                        NorthSymbolColorIndex = intValue;
                        break;

                    case 13:
                        TitleTextColorIndex = intValue;
                        break;

                    case 14:
                        GridSymbol1Code = intValue;
                        break;

                    case 15:
                        GridSymbol2Code = intValue;
                        break;

                    case 16:
                        NorthSymbolCode = intValue;
                        break;

                    case 17:
                        GridRulerFontType = intValue;
                        break;

                    case 18:
                        TitleTextFontType = intValue;
                        break;

                    case 19:
                        GridRulerFontSizeInMm = doubleValue;
                        break;

                    case AttributeCount:
                        TitleTextFontSizeInMm = doubleValue;
                        break;

                    default:
                        // A successful read for an index with no matching property is still
                        // reported as a failure.
                        canReadValueFromInputField = false;
                        break;
                }
            }

            return canReadValueFromInputField;
        }

        /// <summary>
        /// Every message uses the same base index, so errors are told apart only by errorNumber.
        /// </summary>
        private void ShowErrorMessage(int errorNumber)
        {
            mTranslator.ShowErrorMessage(LayoutErrorMessageBaseIndex, errorNumber);
        }
    }
}
