// What OnChangedUpdate tells the cabinet lists of a changed item
public enum eCabinetChangeType
{
	Remove = 1,
	Update
}
