/*
 * Pushes a 2D rigidbody upward when a jump handler is called, but only while it touches objects
 * tagged "Ground". The collision callbacks keep a count of ground contacts that decides whether it
 * is grounded.
 */
using UnityEngine;

public class JumpController : MonoBehaviour
{

    public float verticalImpulse;         
    public float doblverticalImpulse;     
    private Rigidbody2D rb;            
    private bool isGrounded;           
    /// <summary>
    /// Number of "Ground" objects being touched right now.
    /// </summary>
    private int groundContacts;


    void Start()
    {
        
        rb = GetComponent<Rigidbody2D>();
    }

    public void OnClickJump()
    {
        
        if (isGrounded) { 
            rb.AddForce(new Vector3(0f, verticalImpulse), ForceMode2D.Impulse);         
        }
    }
    public void OnClickDobleJump()
    {
        
        if (isGrounded)
        {   
            rb.AddForce(new Vector3(0f, doblverticalImpulse), ForceMode2D.Impulse);
        }
    }
    
    public void OnClickDelete()
    {
        // Erases every saved PlayerPrefs key, not just this object's.
        PlayerPrefs.DeleteAll();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            groundContacts++;
            isGrounded = true;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            // For example, when touching two ground pieces and leaving one, the count drops from 2
            // to 1, so it stays grounded.
            isGrounded = --groundContacts > 0;
        }
    }
}
