/*
 * Moves the player sideways from the Horizontal input axis at moveSpeed, keeps it between the
 * borders and passes the input to the animator.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
  [SerializeField] private float moveSpeed = 10f;
  [SerializeField] private float leftBorder = -3f;
  [SerializeField] private float rightBorder = 3f;

  private Animator animator;

  private void Start()
  {
    animator = GetComponent<Animator>();
  }

  private void Update()
  {
    float movementInput = Input.GetAxis("Horizontal");
    float deltaX = movementInput * Time.deltaTime * moveSpeed;
    // The new x is clamped before it is applied; e.g. at x 2.9 a step of +0.3 stops at 3.
    float paddlePos = Mathf.Clamp(transform.position.x + deltaX, leftBorder, rightBorder);

    transform.position = new Vector2(paddlePos, transform.position.y);

    // tell animator how fast is moving
    animator.SetFloat("MoveX", Input.GetAxis("Horizontal"));
    // The small threshold keeps tiny leftover axis values from counting as movement.
    animator.SetBool("IsMoving", Mathf.Abs(Input.GetAxis("Horizontal")) > 0.01f);

  }
    
    
}
