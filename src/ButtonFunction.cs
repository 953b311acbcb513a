using UnityEngine;

public class ButtonFunction : MonoBehaviour
{
	public Transform functionTarget;    // Assign target object here, defaults to Player object if empty.	
	public string functionName;         // Fill with the name of the function you want to call.
	public string functionParameter;    // Fill with the parameter you want to pass to the function (if it has one).

    #region SinglePlayer
    /// <summary>
    /// Unity calls this every frame while the pointer stays held after pressing on this object's
    /// collider, so the command repeats each frame.
    /// </summary>
    void OnMouseDrag()
    {
        if (GameManager.Data.IsDead)
            return;
        if (GameManager.Data.IsPaused)
            return;

        ExecuteFunction();
    }
    #endregion
    void ExecuteFunction()
    {
          if (functionName != string.Empty)
          {
              // Looked up once and kept. With no object tagged Player this throws.
              if (!functionTarget) functionTarget = GameObject.FindGameObjectWithTag("Player").transform;
              // Sends the string parameter to every script on the target.
              functionTarget.SendMessage(functionName, functionParameter);
          }
    }
   


}
