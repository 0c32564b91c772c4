/*
 * Collects chips that a MoneyShooter flies in and keeps them in a 12-by-9 grid, with one row per
 * chip digitIndex. AddOneChip fills a row from its first slot. When a row is full, AddOneChip
 * clears it and re-adds the incoming chip at ten times its value. CallBackReceiveOneChip counts
 * landings and forwards each one to onReceveOneChipHandler, and SetTargetToDelete hooks that
 * handler so the receiver deactivates itself once it has received as many chips as the shooter
 * fired. PeekChip, PopChip, GetChips and SplitReceiver read the stored chips or hand them on, and
 * disabling the receiver hides every stored chip and resets its counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyReceiver : MonoBehaviour {
    public ulong _ownerSno = 0;
    public delegate void OnReceveOneChipDelegate(ChipSetter chip);
    public OnReceveOneChipDelegate onReceveOneChipHandler;

    private int targetReceiverChipCount = 0;   // DeleteReceiverWhenReachTargetChip 에서 받은 칩 개수가 이값이 되면 자기를 삭제 시킨다
    public int totalReceiveChipCount = 0;   // receiver가 총 몇개의 칩을 받았는지 카운트

    /// <summary>
    /// Indexed as [digitIndex, slot]. AddOneChip fills each row from slot 0, and ActivateChipEffect
    /// and SplitReceiver stop at the first empty slot in a row.
    /// </summary>
    private ChipSetter[, ] _chips = new ChipSetter[12, 9];

	void OnEnable () 
    {
        targetReceiverChipCount = 0;
        // Skips the grid scan when nothing has been received since the last reset.
        if (totalReceiveChipCount != 0) {
            ClearAllChips();
            totalReceiveChipCount = 0;
        }

        _ownerSno = 0;
	}

    void OnDisable() 
    {
        // Drops any handler added by SetTargetToDelete, so a reused receiver starts with none.
        onReceveOneChipHandler = null;

        targetReceiverChipCount = 0;
        ClearAllChips();
        totalReceiveChipCount = 0;

        _ownerSno = 0;
    }

    /// <summary>
    /// The count is raised before the handler runs, so DeleteReceiverWhenReachTargetChip already
    /// includes this chip when it compares.
    /// </summary>
    public void CallBackReceiveOneChip(ChipSetter chip) {
        totalReceiveChipCount ++;

        if (onReceveOneChipHandler != null) 
            onReceveOneChipHandler (chip);
    }

    public void AddOneChip(ChipSetter chip) {
        var index = chip.digitIndex;
        for (int i = 0 ; i < 9 ; ++ i) {
            if (_chips[index, i] == null) {
                _chips[index, i] = chip;
                break;
            } else if (i == 8) {
                ClearDigits(index);
                chip.SetChip(chip.value*10);
                AddOneChip(chip);
                break;
            }
        }
    }

    public void ActivateChipEffect(bool bActive) {
        BaccaratTable table = BaccaratTable.Instance;

        for (int index = 0 ; index < 12 ; ++ index) {
            if (_chips[index, 0] == null)
                continue;
            for (int inner = 0 ; inner < 9 ; ++ inner) {
                if (_chips[index, inner] == null)
                    break;

                var chip = _chips[index, inner];
                if (bActive) {
                    // Adds an effect only if the chip lacks one, so repeated calls don't stack
                    // particles. When turned off, particles are deactivated and dropped, not
                    // destroyed.
                    if (chip._particle == null) {
                        chip._particle = table.GetChipEffect();
                        chip._particle.transform.position = chip.transform.position;
                        Utility.LocalZTo0(chip._particle.transform);
                    }
                } else {
                    if (chip._particle != null) {
                        chip._particle.SetActive(false);
                        chip._particle = null;
                    }
                }
            }
        }

    }
	
    public void ClearAllChips() {
        for (int indexOuter = 0 ; indexOuter < 12 ; ++ indexOuter) {
            for (int index = 0 ; index < 9 ; ++ index) {
                if (_chips[indexOuter, index] == null) 
                    continue;

                // Deactivates the chip as well as forgetting it, whereas PopChip only removes the
                // reference.
                if (_chips[indexOuter, index].gameObject.activeSelf) {
                    _chips[indexOuter, index].gameObject.SetActive(false);
                }
                _chips[indexOuter, index] = null;
            }
        }
    }

    void ClearDigits(int chipIndex) {
        for (int inner = 0 ; inner < 9 ; ++ inner) {
            if (_chips[chipIndex, inner] != null) {
                _chips[chipIndex, inner].gameObject.SetActive(false);
            } 
            _chips[chipIndex, inner] = null;
        }
    }

    /// <summary>
    /// Scans rows from index 0 and slots from 0, so it returns the first chip in the
    /// lowest-numbered non-empty row, or null when the grid is empty. PopChip uses the same order
    /// but also removes the chip from the grid, without deactivating it.
    /// </summary>
    public ChipSetter PeekChip() {
        ChipSetter chip = null;
        for (int indexOuter = 0 ; indexOuter < 12 ; ++ indexOuter) {
            for (int index = 0 ; index < 9 ; ++ index) {
                if (_chips[indexOuter, index] == null) 
                    continue;
                
                chip = _chips[indexOuter, index];

                return chip;
            }
        }
        return chip;
    }

    public ChipSetter PopChip() {
        ChipSetter chip = null;
        for (int indexOuter = 0 ; indexOuter < 12 ; ++ indexOuter) {
            for (int index = 0 ; index < 9 ; ++ index) {
                if (_chips[indexOuter, index] == null) 
                    continue;
                
                chip = _chips[indexOuter, index];

                _chips[indexOuter, index] = null;
                return chip;
            }
        }
        return chip;
    }

    /// <summary>
    /// Builds a new array in the same row-then-slot order, so changing the array doesn't alter the
    /// grid.
    /// </summary>
    public ChipSetter[] GetChips()
    {
        List<ChipSetter> tmpSetter = new List<ChipSetter>();

        var chipArray = _chips;
        var outerLength = chipArray.GetLength(0);
        var innerLength = chipArray.GetLength(1);
        for (int outer = 0 ; outer < outerLength; ++outer ) {
            for (int inner = 0 ; inner < innerLength ; ++inner) {
                var item = chipArray[outer, inner];
                if (item != null)
                    tmpSetter.Add(item);
            }
        }

        return tmpSetter.ToArray();
    }

    public void OnReceiveDeleteChip(ChipSetter c) {
        c.gameObject.SetActive(false);
    }

    public void SetTargetToDelete(MoneyShooter s) {
        // Example: the shooter has fired 5 chips and 3 have landed. The target becomes 5, and the
        // receiver deactivates when the fifth chip lands. If all of them had already landed, it
        // deactivates at once.
        targetReceiverChipCount = s.totalShootChipCount;
        if (targetReceiverChipCount == totalReceiveChipCount) {
            gameObject.SetActive(false);
            return;
        }

        // Appended rather than replacing, so handlers that are already attached keep running for
        // each chip.
        if (onReceveOneChipHandler == null) {
            onReceveOneChipHandler = DeleteReceiverWhenReachTargetChip;
        } else {
            onReceveOneChipHandler += DeleteReceiverWhenReachTargetChip;
        }
    }
    public void DeleteReceiverWhenReachTargetChip(ChipSetter c) {
        if (targetReceiverChipCount == totalReceiveChipCount) {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves each non-empty row into its own receiver from BaccaratTable.GetMoneyReceiver, keeping
    /// row and slot positions, and empties this grid. The chips stay active, and the new receivers'
    /// counts and handlers aren't touched here.
    /// </summary>
    public List<MoneyReceiver> SplitReceiver() {
        var bt = BaccaratTable.Instance;
        List<MoneyReceiver> ret = new List<MoneyReceiver>();
        for (int indexOuter = 0 ; indexOuter < 12 ; ++ indexOuter) {
            if (_chips[indexOuter, 0] == null) 
                continue;

            var newReceiver = bt.GetMoneyReceiver();
            for (int index = 0 ; index < 9 ; ++ index) {
                if (_chips[indexOuter, index] == null)
                    break;
                
                newReceiver._chips[indexOuter, index] = _chips[indexOuter, index]; 
                _chips[indexOuter, index] = null;
            }
            ret.Add(newReceiver);
        }
        totalReceiveChipCount = 0;
        targetReceiverChipCount = 0;
        return ret;
    }
}
