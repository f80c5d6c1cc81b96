/*
 * Supplies the tool's default settings when a new instance is created. Login and phone fields
 * start empty, the phone-only filter is off, each wait range runs from 1 to 5, and the address
 * skip list is built by a helper call.
 */
namespace Obsalin
{
	public class AppSettings
	{
		public string PhoneFormat { get; set; }

		public string FilterPhoneInitial { get; set; }

		public string Username { get; set; }

		public string Password { get; set; }

		public bool IsSaveOnlyHasPhone { get; set; }

		public int IntervalListMin { get; set; }

		public int IntervalListMax { get; set; }

		public int IntervalNextPageMin { get; set; }

		public int IntervalNextPageMax { get; set; }

		public int IntervalDetailMin { get; set; }

		public int IntervalDetailMax { get; set; }

		public string FilterUrls { get; set; }

		public AppSettings()
		{
			Username = "";
			Password = "";
			PhoneFormat = "";
			FilterPhoneInitial = "";
			IsSaveOnlyHasPhone = false;
			IntervalListMin = 1;
			IntervalListMax = 5;
			IntervalNextPageMin = 1;
			IntervalNextPageMax = 5;
			IntervalDetailMin = 1;
			IntervalDetailMax = 5;
			string text = "ἽἾἲάἱἭὲἻἾἫἾάἱἺἫἣἼἭἶἫἺἰάἼἰἲἣἻἰἪἽἳἺἼἳἶἼἴάἱἺἫἣἹἾἼἺἽἰἰἴάἱἺἫἣἹἼἸὲἾἯἶάἺἧἯἰἱἺἾάἼἰἲἣἸἰἰἸἳἺὲἾἱἾἳἦἫἶἼἬάἼἰἲἣἸἰἰἸἳἺἾἻἬἺἭἩἶἼἺἬάἼἰἲἣἸἰἰἸἳἺἬἦἱἻἶἼἾἫἶἰἱάἼἰἲἣἸἰἰἸἳἺἪἬἺἭἼἰἱἫἺἱἫάἼἰἲἣἸἬἫἾἫἶἼάἼἰἲἣἲἸἶἻάἼἰἲἣἫἶἴἫἰἴάἼἰἲἣἫἭἾἼἴἶἱἸά\u1F16ἱἬἫἾἸἭἾἲὲἬἫάἼἰἲἣἨἥἭἴἫάἼἰἲ";
			// Passes the stored text and a fixed number to Module1.SERT and keeps the result as
			// is, so every new instance starts with the same skip list.
			FilterUrls = global::Module1.SERT(text, 1552228191);
		}
	}

}
