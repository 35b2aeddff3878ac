using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BraviTra.Plot.Common.IO.Pdf
{
	/// <summary>
	/// Wrapper interface around the pdf generation
	/// </summary>
	/// <remarks>
	/// because of interop issues with generics, the notable duplication stems from
	/// the need to discriminate between mixed arrays/encodings, strings and bytes.
	/// </remarks>
	[ComVisible(false)]
	public interface IPdfByteConverter
	{
		/// <summary>
		/// There are separate byte and string overloads rather than one generic method because
		/// generics do not cross COM interop, as the remarks state.
		/// </summary>
		void Append(IEnumerable<byte> pdfPartToAdd);

		void Append(string pdfPartToAdd);

		/// <summary>
		/// Returns the content of the pdf document as byte array.
		/// </summary>
		byte[] GetData();
	}
}
