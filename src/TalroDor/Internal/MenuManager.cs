/*
 * Adds nothing to IMenuManager; all its behaviour comes from that base class.
 */
using TalroDor.Internal.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalroDor.Internal
{
    public class MenuManager : IMenuManager
    {
        
    }
}
