/*
 * Manages a row of tabs, each optionally bound to a poker table, and keeps one selected tab in
 * step with the spawner's focused table. Selecting a tab that has a table focuses that table.
 * Selecting an empty tab reserves it, subscribes to the spawner's table-spawned callback and asks
 * the lobby to quick-start; OnTableSpawned then selects the reserved tab and unsubscribes. The
 * Empty overloads reset a tab's state and drop the selection if it pointed at that tab.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logger = Flush.Components.Logger;

public class MultiTab : MonoBehaviour, IEnumerable<SingleTab>
{
    [SerializeField]
    List<SingleTab> _tabs;
    [SerializeField]
    SingleTab _selectedTab;
    [SerializeField]
    SingleTab _reservedTab;
    /// <summary>
    /// Used with _reservedTab to ignore repeated taps on the same reserved tab within five seconds.
    /// </summary>
    protected DateTime _reservationTime;
    
    public PokerSpawner spawner{
        get{ return PokerSpawner.instance;}
    }

    public SingleTab this[int index] 
    {
        get{
            return _tabs[index];
        }
    }


    #region UnityEvent
    protected virtual void Start(){
        spawner.AddTableChangedDelegate(ChangeSelectedTab);
        _reservationTime = DateTime.Now;
    }
    protected virtual void OnDestry()
    {
        // The spawner may already be gone when it is destroyed together with this tab bar.
        if (spawner)
            spawner.RemoveTableChangedDelegate(ChangeSelectedTab);
    }
    private void OnDestroy()
    {
        OnDestry();
    }
#endregion

	public void OnTapped(SingleTab tab)
	{
	}
	/// <summary>
	/// The previous selection drops back to Occupied; tab must be non-null because its state is set
	/// unconditionally.
	/// </summary>
	private void ChangeTabFrame(SingleTab tab)
	{
        if(_selectedTab){
            _selectedTab.state = SingleTab.State.Occupied;
        }
		_selectedTab = tab;
		_selectedTab.state = SingleTab.State.Selected;
	}
	
	public SingleTab emptyTab{
		get{
            // Prefers the pending reservation while its table has not arrived yet, then the first
            // tab with no table; null when every tab has one.
            if(_reservedTab && _reservedTab.table == null){
                return _reservedTab;
            }
			return _tabs.Find(t=>{return t.table == null;});
		}
	}


    public void ChangeSelectedTab(SingleTab tab)
    {
        // Reselecting the current tab does nothing, so the spawner's table-changed callback does
        // not loop back into SetFocus.
        if(_selectedTab == tab) return;
        
        if(tab.hasTable){
            ChangeTabFrame(tab);
            spawner.SetFocus(tab.table);
        }
        else{
            var lobby = spawner.pokerLobby;
            if(lobby){
                if(NetController.currentLobby == null){
                    return;
                }
                if(_reservedTab == tab)
                {
                    // E.g. tapping the same reserved tab 3 seconds after reserving it returns
                    // here; after 6 seconds the request is sent again and the delegate is added
                    // again.
                    if((DateTime.Now - _reservationTime).TotalSeconds < 5.0f){
                        return;
                    }
                }
                _reservedTab = tab;
                _reservationTime = DateTime.Now;
                spawner.AddTableSpawnedDelegate(OnTableSpawned);
                lobby.OnQuickSemiStart();
            }
            else{
                Logger.LogError("unable to find PokerLobby.");
            }
        }
    }

    public void OnTableSpawned(PokerTable table)
    {
        // Finishes the reservation; removing the delegate keeps later spawns from reselecting a
        // tab.
        ChangeTabFrame(_reservedTab);
        _reservedTab = null;
        spawner.SetFocus(table);
        spawner.RemoveTableSpawnedDelegate(OnTableSpawned);
    }

	/// <summary>
	/// Tabs without a table are skipped; only the first tab bound to this table is selected.
	/// </summary>
	public void ChangeSelectedTab(PokerTable table){
		if(table == null) return;
		foreach(var tab in _tabs){
			if(tab == null || tab.table == null) continue;
			if(tab.table == table){
				ChangeSelectedTab(tab);
				break;
			}
		}
	}

	public void Empty(PokerTable table){
		try{
			// Any exception from the search, such as one from a null entry, is logged rather than
			// propagated.
			var index = _tabs.FindIndex(t=> t.table == table);
			if(index >= 0){
				Empty (index);
			}
		}catch(System.Exception e){
			Debug.LogError(e);
		}
	}
	
	/// <summary>
	/// Clearing _selectedTab keeps a later ChangeTabFrame from setting this emptied tab back to
	/// Occupied.
	/// </summary>
	public void Empty(int index){
		var tab = _tabs[index];
		if(tab == _selectedTab){
			_selectedTab = null;
		}
		tab.state = SingleTab.State.Empty;
	}
	/// <summary>
	/// Same reset keyed by room number; a number that matches no tab does nothing.
	/// </summary>
	public void Empty(long roomNo){
		var tab = _tabs.Find(t=>t.roomNo == roomNo);
		if(tab == null) return;
		if(tab == _selectedTab){
			_selectedTab = null;
		}
		tab.state = SingleTab.State.Empty;
	}


    public int count{
        get{
            return _tabs.Count;
        }
    }
    public IEnumerator<SingleTab> GetEnumerator()
    {
        return _tabs.GetEnumerator();
    }
    IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return _tabs.GetEnumerator();
    }

}
