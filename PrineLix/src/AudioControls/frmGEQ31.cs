namespace PrineLix.AudioControls
{
	/// <summary>
	/// 31 band graphic EQ editor: the frmGEQ editor, which makes one fader per band of the
	/// function it is given.
	/// </summary>
	public class frmGEQ31 : frmGEQ
	{
		public frmGEQ31()
		{
			this.Name = "frmGEQ31";
			this.Text = "Graphic EQ 31";
		}
	}
}
