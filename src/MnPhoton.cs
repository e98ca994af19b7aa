using UnityEngine;
using Photon;

/// <summary>
/// Declares an empty singleton component with no members of its own.
/// </summary>
public class MnPhoton : Singleton<MnPhoton> {
	
}
