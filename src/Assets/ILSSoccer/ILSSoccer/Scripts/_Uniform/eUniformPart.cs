// The parts of a uniform set, index of sDataUniformSet.iPartsIndex (the UniformSet table's columns)
public enum eUniformPart
{
	Upper,
	Lower,
	Shoes,
	Gloves,

	COUNT
}
