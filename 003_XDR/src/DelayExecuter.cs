/*
 * Runs an action once after a delay by adding a DelayExecuter component to a GameObject and
 * scheduling DoAction with Invoke; the component destroys itself after running the action. Detach
 * destroys the first such component it finds, so its pending call does not run.
 */
using UnityEngine;
using System;

public class DelayExecuter : MonoBehaviour {
  private System.Action m_action;

  public static void Attach(GameObject targetObj, System.Action action, float delay) {
    DelayExecuter executer = targetObj.AddComponent<DelayExecuter>();
    executer.Init(action, delay);
  }

  public static void Detach(GameObject targetObj) {
    DelayExecuter executer = targetObj.GetComponent<DelayExecuter>();
    if (null != executer) {
      Destroy(executer);
    }
  }

  public void Init(System.Action action, float delay) {
    m_action = action;
    Invoke("DoAction", delay);
  }

  private void DoAction() {
    m_action();
    Destroy(this);
  }  
}
