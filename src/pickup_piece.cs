/*
 * Runs when the player walks into a piece while holding none and before
 * pieces_control.alreadyworks is set. It removes the piece, marks a piece as held and shows the
 * piece icon, and piece_nr4 also sets working_piece.
 */
using UnityEngine;

public class pickup_piece : MonoBehaviour
{
	public GUITexture piece;

	public void OnTriggerEnter(Collider col)
	{
        if (col.gameObject.tag == "Player" && !pieces_control.aspiece && !pieces_control.alreadyworks)
        {
            Debug.Log("You picked up a piece!!");
            Destroy(gameObject);
            pieces_control.update(true);
            piece.enabled = true;
            if (name == "piece_nr4")
            {
                pieces_control.working_piece = true;
                Debug.Log( "This is the working piece!");
            }
        }
	}
}
