/// <summary>
/// Once Start runs, plays the assigned clip every 10 seconds at the shared effect volume for as
/// long as the object exists.
/// </summary>
[System.Serializable]
public class sonForet : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip sound;

    public sonForet()
    {
    }

    public virtual void Start()
    {
        this.GetComponent<UnityEngine.AudioSource>().volume = Globales.volumeEffet;
        StartCoroutine(jouerSon());
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator jouerSon()
    {
        while (true)
        {
            // PlayOneShot lets a clip longer than 10 s overlap the next play.
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sound);
            yield return new UnityEngine.WaitForSeconds(10);
        }
    }

    public virtual void Main()
    {
    }
}
