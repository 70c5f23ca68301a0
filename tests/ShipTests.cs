/*
 * Checks the player ship's movement, bounds, firing and health. It sets the Input axes, keys and
 * mouse fields, which Play.Load clears, and then steps frames.
 */
using UnityEngine;
using Xunit;

public class ShipTests
{
    [Fact]
    public void AxesMoveTheShipAtItsSpeed()
    {
        Play.Load("StartScene");
        Input.axes["Horizontal"] = 1;
        Play.Run(0.5f);
        // 30 frames of full right input must end exactly at (2.5, -4), with y untouched.
        Assert.Equal(new Vector3(2.5f, -4), Play.Ship.transform.position);
    }

    [Fact]
    public void TheShipStopsAtItsBounds()
    {
        Play.Load("StartScene");
        foreach (var (h, v, bound) in new[] { (1f, -1f, new Vector3(6.4f, -5)), (-1f, 1f, new Vector3(-6.2f, 2)) })
        {
            Input.axes["Horizontal"] = h;
            Input.axes["Vertical"] = v;
            // 300 frames push far past each bound; one idle frame then runs after the input is
            // cleared, before the exact comparison.
            Play.Run(5);
            Input.axes.Clear();
            Play.Run(1 / 60f);
            Assert.Equal(bound, Play.Ship.transform.position);
        }
    }

    [Fact]
    public void HoldingTheButtonFiresHarpoonsTowardTheMouseEveryFireRate()
    {
        Play.Load("StartScene");
        // A mouse at (1200, 500) must give a flight direction of (1, 1) from the ship.
        Input.mousePosition = new Vector3(1200, 500);
        Play.Run(0.5f);
        Assert.Equal(0, Play.Count("Harpoon(Clone)"));
        Input.keys.Add(KeyCode.Mouse0);
        Play.Run(1);
        // Holding the button for 60 frames must yield exactly 4 harpoons.
        Assert.Equal(4, Play.Count("Harpoon(Clone)"));
        var flown = GameObject.FindGameObjectWithTag("Playerbullet").transform.position - Play.Ship.transform.position;
        Assert.Equal(new Vector3(1, 1).normalized, flown.normalized);
    }

    [Fact]
    public void AHarpoonVanishesLifeDurationAfterItsFirstFrame()
    {
        Play.Load("StartScene");
        Input.keys.Add(KeyCode.Mouse0);
        Play.Run(1 / 60f);
        Input.keys.Clear();
        // A harpoon fired on one frame must still exist 84 frames later and be gone 12 frames
        // after that.
        Play.Run(1.4f);
        Assert.Equal(1, Play.Count("Harpoon(Clone)"));
        Play.Run(0.2f);
        Assert.Equal(0, Play.Count("Harpoon(Clone)"));
    }

    [Fact]
    public void EachHitTakesTheLastIconAndTheThirdTakesTheShip()
    {
        Play.Load("StartScene");
        var ship = Play.Ship;
        var icons = Play.Find<UIManager>().healthIcons;
        ship.GetComponent<PlayerHealth>().SendMessage("TakeDamage");
        Play.Run(1 / 60f);
        // The first hit removes the last icon (index 2) and keeps index 1; the next two hits
        // remove the rest and destroy the ship.
        Assert.True(icons[2] == null && icons[1] != null);
        for (int i = 0; i < 2; i++)
        {
            Assert.True(ship != null);
            ship.GetComponent<PlayerHealth>().SendMessage("TakeDamage");
            Play.Run(1 / 60f);
        }
        Assert.Equal(0, Play.Icons);
        Assert.True(ship == null);
    }
}
