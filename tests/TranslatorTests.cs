using BraviTra.Plot;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common.Enums;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plug-in's texts, as the translator hands them to its dialogs and messages.
    /// </summary>
    public class TranslatorTests
    {
        [Fact]
        public void TextsComeFromTheResources()
        {
            var translator = new Translator();

            // A message with a line break and quotes.
            Assert.Equal("Données non valides: Ligne {0} - colonne {1}\nValeur incorrecte: \"{2}\".", translator.LoadString(1001));
            // The abort dialog's title and text.
            Assert.Equal("Ligne variable, pas d'alignement associé. Erreur ligne.", translator.LoadString(Constants.CString));
            Assert.Equal("Le système de coordonnées du fichier est différent du projet.", translator.LoadString(Constants.CString + 1));
            // A button text, an entry without text, and a number without an entry.
            Assert.Equal("Abbrechen", translator.LoadString(2031));
            Assert.Equal(string.Empty, translator.LoadString(2020));
            Assert.Null(translator.LoadString(999));
            // The file dialogs' filters: a description and a pattern.
            Assert.EndsWith("|*.ldf", new System.Windows.Forms.OpenFileDialog { Filter = translator.LoadString(21010) }.Filter);
            Assert.EndsWith("|*.cfg", new System.Windows.Forms.SaveFileDialog { Filter = translator.LoadString(21013) }.Filter);
        }

        [Fact]
        public void PlainLdfTextPassesTheTransformation()
        {
            var translator = new Translator();

            translator.InitializeTransformation(LdfTransformationType.OemConform);
            Assert.Equal("DEFOBJ = 'Plan 1';", translator.ConvertFromLdf("DEFOBJ = 'Plan 1';"));

            translator.InitializeTransformation(LdfTransformationType.None);
            Assert.Equal("Légende", translator.ConvertFromLdf("Légende"));
        }
    }
}
