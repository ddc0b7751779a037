/*
 * Pipe piece whose traversal is shown by a mole digging a tunnel. Starting and resetting both
 * begin the dig and a mask found among the children. MolIsDone stops the mask and finishes the
 * piece.
 */
using UnityEngine;

public class TunnelPipePiece : BasePipePiece {

  private MoleMaskedPiece _mask;

  public override void StartPipe( ConnectionLeiding entryPoint )
  {
    Slot.HasFluid = true;

    StartDigging();
  }

  public override void ResetAnim()
  {
    StartDigging();
  }

  private void StartDigging()
  {
    if ( currentTraversal != null && currentTraversal.moleTunnelPiece != null )
    {
      // Also passes whether the entry is the traversal's b end.
      currentTraversal.moleTunnelPiece.StartDigging( Slot.GridController.DiggingMole, this, traversalTime, entry == currentTraversal.b );
    }

    _mask = GetComponentInChildren<MoleMaskedPiece>();
    if ( _mask != null )
    {
      _mask.StartMask();
    }
  }

  public void MolIsDone()
  {
    if ( _mask != null )
    {
      _mask.StopRendering();
    }
    Finished();
  }
}
