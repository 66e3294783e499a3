/// <summary>
/// Selectable material choice for an instrument, with icon and background names read from pIcons
/// indices 0 to 3, so pIcons needs at least four entries; Locked reads true only while both its own
/// flag and GameData.isLockedInstrumentsItem are true.
/// </summary>
public class GameInstrumentsMaterial {

	public bool isSelect{get;set;}
	public string[] materials;
	private bool isLocked;
	public bool isDefault;
	public string normalIconName;
	public string selectIconName;
	public string normalIconBackground;
	public string selectIconBackground;

	public GameInstrumentsMaterial(string[] pMats, string[] pIcons, bool pLocked = false, bool pIsDefault = false){
		this.materials = pMats;
		normalIconName = pIcons[0];
		selectIconName = pIcons[1];
		normalIconBackground = pIcons[2];
		selectIconBackground = pIcons[3];
		isLocked = pLocked;
		isDefault = pIsDefault;
	}
	
	public bool Locked{
		get{
			return isLocked && GameData.SharedData.isLockedInstrumentsItem;
		}
		set{
			isLocked = value;
		}
	}
}
