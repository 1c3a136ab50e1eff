using UnityEngine;

/// <summary>
/// The level's dialogs, on the main camera. Each is an object that is shown when it opens.
/// </summary>
public class GameDialogs : MonoBehaviour {
	
	public GameObject pausedDialog, timesUpDialog, failedDialog, successDialog;
	
	public void Dia_Paused(bool show)
	{
		pausedDialog.SetActive(show);
	}
	
	public void Dia_TimesUp()
	{
		timesUpDialog.SetActive(true);
	}
	
	public void Dia_Failed()
	{
		failedDialog.SetActive(true);
	}
	
	public void Dia_Success()
	{
		successDialog.SetActive(true);
	}
}
