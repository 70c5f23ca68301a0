using UnityEngine;

public class CharacterStateMachine : MonoBehaviour
{
    /// <summary>
    /// Two states a character can be in, idle or running.
    /// </summary>
    public enum characterState 
    { 
        IDLE, 
        RUN 
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
