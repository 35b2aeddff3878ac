/*
 * Main dialog contract: it supplies the LDF path and runs an edit.
 */
namespace BraviTra.Plot.UI
{
	internal interface IDlgMain
	{
		string GetLDFPath();

		bool Edit();
	}
}
