// The four parts of an emblem (sprite index of ILSCtrlEmblem, type of the Emblem table)
public enum eEmblemPart
{
	BG,
	Symbol,
	DecoFront,
	DecoBack
}
