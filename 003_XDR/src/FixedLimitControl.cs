/*
 * Specialises ActionControl so that betting-button updates, reservations, quick betting and key
 * handling do nothing. ReservedBetting always returns false, and starting a game or a round runs
 * only the base logic.
 */
using UnityEngine;

public class FixedLimitControl : ActionControl {

  public override void StartNewGame() {
    base.StartNewGame();
  }
  public override void NextRound() {
    base.NextRound();
  }


  protected override void UpdateBettingButtons() {

  }
  protected override void UpdateReservation() {

  }
  protected override bool ReservedBetting() {
    return false;
  }
  protected override void SetQuickBetting(long minMoney) {

  }

  public override void OnKeyUp(Event evt) {
  }

  public override void OnKeyDown(Event evt) {
  }

}
