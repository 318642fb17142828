// Training row: training camp
public struct sDataTraining
{
	public int	iID;
	public int	iNation;
	public int	iAdven;
	public int	iPanal;
	public int	iPerid;
	public int	iPrice;
}
