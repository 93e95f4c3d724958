using UnityEngine;

/// <summary>
/// The trigger wiring of the original prefabs: when this object meets a collider tagged Tag (as a
/// trigger or a solid contact), Message is sent to this object with that collider, then Reply (if
/// any) to the other object with this object's collider. One side sends both, so neither is lost
/// when the first handler returns its object to the pool.
/// </summary>
public class TriggerMessage : MonoBehaviour
{
    public string Tag;
    public string Message;
    public string Reply;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != Tag)
        {
            return;
        }
        SendMessage(Message, other, SendMessageOptions.DontRequireReceiver);
        if (!string.IsNullOrEmpty(Reply))
        {
            other.SendMessage(Reply, GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        OnTriggerEnter2D(collision.collider);
    }
}
