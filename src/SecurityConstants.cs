/*
 * Lists well-known Windows account names with their SIDs and, once at type load, joins every SID
 * into one semicolon-separated string with hyphens replaced by X.
 */
using System;
using System.Text;


namespace DalteTo
{
    public class SecurityConstants
	{
		/// <summary>
		/// Set only by the static constructor, which runs before any static member is read, so
		/// readers see the built string rather than null.
		/// </summary>
		public static string WELLKNOWNSIDSTRING;
		/// <summary>
		/// This field initializer runs before the static constructor body, so the array is complete
		/// when the loop reads it.
		/// </summary>
		public static SecurityConstants.SIDMap[] WELLKNOWNSIDLIST1 = new SecurityConstants.SIDMap[]
		{
			new SecurityConstants.SIDMap("Dialup", "S-1-5-1"),
			new SecurityConstants.SIDMap("Network", "S-1-5-2"),
			new SecurityConstants.SIDMap("Batch", "S-1-5-3"),
			new SecurityConstants.SIDMap("Interactive", "S-1-5-4"),
			new SecurityConstants.SIDMap("Service", "S-1-5-6"),
			new SecurityConstants.SIDMap("Anonymous", "S-1-5-7"),
			new SecurityConstants.SIDMap("Enterprise Domain Controllers", "S-1-5-9"),
			new SecurityConstants.SIDMap("Principal Self", "S-1-5-10"),
			new SecurityConstants.SIDMap("Authenticated Users", "S-1-5-11"),
			new SecurityConstants.SIDMap("Terminal Server Users", "S-1-5-13"),
			new SecurityConstants.SIDMap("Administrators", "S-1-5-32-544"),
			new SecurityConstants.SIDMap("Guests", "S-1-5-32-546"),
			new SecurityConstants.SIDMap("Power Users", "S-1-5-32-547"),
			new SecurityConstants.SIDMap("Account Operators", "S-1-5-32-548"),
			new SecurityConstants.SIDMap("Server Operators", "S-1-5-32-549"),
			new SecurityConstants.SIDMap("Print Operators", "S-1-5-32-550"),
			new SecurityConstants.SIDMap("Backup Operators", "S-1-5-32-551"),
			new SecurityConstants.SIDMap("Replicators", "S-1-5-32-552"),
			new SecurityConstants.SIDMap("BUILTIN\\Pre-Windows 2000 Compatible Access", "S-1-5-32-554"),
			new SecurityConstants.SIDMap("BUILTIN\\Remote Desktop Users", "S-1-5-32-555"),
			new SecurityConstants.SIDMap("BUILTIN\\Network Configuration Operators", "S-1-5-32-556"),
			new SecurityConstants.SIDMap("BUILTIN\\Incoming Forest Trust Builders", "S-1-5-32-557"),
			new SecurityConstants.SIDMap("BUILTIN\\Performance Monitor Users", "S-1-5-32-558"),
			new SecurityConstants.SIDMap("BUILTIN\\Performance Log Users", "S-1-5-32-559"),
			new SecurityConstants.SIDMap("BUILTIN\\Windows Authorization Access Group", "S-1-5-32-560"),
			new SecurityConstants.SIDMap("BUILTIN\\Terminal Server License Servers", "S-1-5-32-561")
		};
		static SecurityConstants()
		{
			// The builder starts with one ';' and the loop adds another before each SID, so the
			// text opens with two: the first two entries give ;;SX1X5X1;SX1X5X2, and no ';' ends
			// the string.
			StringBuilder stringBuilder = new StringBuilder(";");
			foreach (SecurityConstants.SIDMap sidMap in SecurityConstants.WELLKNOWNSIDLIST1)
			{
				stringBuilder.Append(";");
				// Only the SID is used; names are left out. Replace swaps every hyphen, so
				// S-1-5-32-544 becomes SX1X5X32X544.
				stringBuilder.Append(sidMap._wellKnownObjectSID.Replace('-', 'X'));
			}
			SecurityConstants.WELLKNOWNSIDSTRING = stringBuilder.ToString();
		}
		public struct SIDMap
		{
			public string _wellKnownObjectName;
			public string _wellKnownObjectSID;
			public SIDMap(string name, string sid)
			{
				this._wellKnownObjectName = name;
				this._wellKnownObjectSID = sid;
			}
		}
    }
}
