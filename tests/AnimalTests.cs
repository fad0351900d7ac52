/*
 * Plays levels 1 to 3 through the Play base class and checks how the animal AI scripts move,
 * score, hurt the player and clean up after a death. Each fact calls StartLevel, then drives the
 * scene with Run command strings such as "wait 1" or "set Animal4 HitBody 5". It reads state back
 * through Find, Object and Shown, asserting on animation names, agent speeds, positions and
 * GameManager's static counters. The pause helper only proves something once an animal is already
 * biting, because it compares hit points across one paused second.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class AnimalTests : Play
{
    /// <summary>
    /// Gives the world position of the named object, so destinations can be compared with waypoint,
    /// camera and attack-point positions.
    /// </summary>
    static Vector3 Position(string name) { return Object(name).transform.position; }

    // Bites hurt by game time, so a paused game takes none.
    void PausingStopsTheBites()
    {
        // The hit points are read before pausing. Resume runs after the assert so that the calling
        // test's later waits happen with the game running again.
        float hitPoints = Find<FPSPlayer>("Player").hitPoints;
        Run("GameManager GamePanelSelect PausePanel", "wait 1");
        Assert.Equal(hitPoints, Find<FPSPlayer>("Player").hitPoints);
        Run("GameManager Resume");
    }

    [Fact]
    public void TheHuntedAnimalWalksToAWaypointAndRunsOnceOneDies()
    {
        StartLevel(1);
        var agent = Find<NavMeshAgent>("Animal1");
        var ai = Find<SurvivalAI>("Animal1");
        Assert.Equal("Walk", Find<Animation>("Animal1").playing);
        Assert.Equal(2f, agent.speed);
        Assert.Equal(ai.WayPoints[ai.index].transform.position, agent.destination);
        float before = Vector3.Distance(Position("Animal1"), agent.destination);
        Run("wait 1");
        // At speed 2, one second should close the gap by about 2 units. Precision 1 compares both
        // values rounded to one decimal, so a gap of 10.0 must become about 8.0.
        Assert.Equal(before - 2, Vector3.Distance(Position("Animal1"), agent.destination), 1);

        // A death elsewhere switches Animal1 from a walk at 2 to a run at 8 with the run clip.
        Run("Animal3 BodyDeath");
        Assert.Equal("Run", Find<Animation>("Animal1").playing);
        Assert.Equal(8f, agent.speed);
        Assert.Equal("RunSound", Find<AudioSource>("Animal1").clip.name);
    }

    [Fact]
    public void TheBystanderWandersBetweenItsWaypoints()
    {
        StartLevel(1);
        var ai = Find<OtherAnimalAI>("Bystander");
        Assert.Equal("Walk", Find<Animation>("Bystander").playing);
        Assert.Equal(2f, ai.agent.speed);
        // Waypoints are named P1, P2 and so on, while index counts from zero, so index 0 targets
        // P1.
        Assert.Equal(Position("P" + (ai.index + 1)), ai.agent.destination);
    }

    [Fact]
    public void TheHunterKillsTheBystanderAndHurtsThePlayer()
    {
        StartLevel(1);
        var bystander = Find<OtherAnimalAI>("Bystander");
        // Polls in 0.1 second steps for at most 300 steps, about 30 seconds of game time, and
        // stops early once Death is set. If it never dies, the next assert fails.
        for (int i = 0; i < 300 && !bystander.Death; i++) Run("wait 0.1");
        Assert.True(bystander.Death);
        Assert.Equal("Attack", Find<Animation>("Animal2").playing);
        Assert.Equal("Death", Find<Animation>("Bystander").playing);
        Assert.False(bystander.enabled);
        Assert.Equal(Position("AttackHead"), Position("Bystander"));
        Assert.Equal("Ooop! YOU HAVE NOT KILLED THE SELECTED ANIMAL ", Find<TextMesh>("ShotText(Clone)").text);
        Assert.True(Find<FPSPlayer>("Player").hitPoints < 100);
        // The hunter made this kill, not the player, so the kill counter stays at 0.
        Assert.Equal(0, GameManager.AnimalKilled);
        Run("wait 5.1");
        Assert.False(Shown("Bystander"));
    }

    [Fact]
    public void AfterADeathTheChargerRunsAtThePlayerAndBites()
    {
        StartLevel(1);
        var agent = Find<NavMeshAgent>("Animal3");
        Assert.Equal("Idle1", Find<Animation>("Animal3").playing);
        Run("Animal1 BodyDeath");
        Assert.Equal("Run", Find<Animation>("Animal3").playing);
        Assert.Equal(Position("MainCamera"), agent.destination);
        Assert.Equal(6f, agent.speed);
        // Seven seconds lets the charger, running at 6, reach the camera and switch to Attack.
        Run("wait 7");
        Assert.Equal("Attack", Find<Animation>("Animal3").playing);
        Assert.True(Find<FPSPlayer>("Player").hitPoints < 100);
        PausingStopsTheBites();

        Run("Animal3 HedDeath");
        Assert.True(Shown("ScoreAnim"));
        // The score popup must be gone 2.1 seconds after the head kill, and the body one second
        // after that.
        Run("wait 2.1");
        Assert.False(Shown("ScoreAnim"));
        Run("wait 1");
        Assert.False(Shown("Animal3"));
    }

    [Fact]
    public void TheBeastDiesAtItsFifthBodyHitAndShowsItsDeathCamera()
    {
        StartLevel(2);
        var beast = Find<AttackingBeastAI>("Animal4");
        // Killing Animal2 and Animal3 sets Animal4 charging, and eight seconds bring it into
        // biting range.
        Run("Animal2 HedDeath", "Animal3 HedDeath", "wait 8");
        Assert.Equal("Attack", Find<Animation>("Animal4").playing);
        PausingStopsTheBites();
        // Four body hits leave it alive, and the fifth disables the AI and enables its own camera.
        Run("set Animal4 HitBody 4", "wait 0.1");
        Assert.True(beast.enabled);
        Run("set Animal4 HitBody 5");
        Assert.False(beast.enabled);
        Assert.True(beast.AnimalCam.enabled);
        Assert.Equal(1, GameManager.BodyShots);
        // 80 is read as two 20-point head kills plus 40 for the beast's body kill. BodyShots is 1
        // because only the beast died by the body.
        Assert.Equal(40 + 20 + 20, Find<GameManager>("GameManager").Score);
        Run("wait 4.1");
        Assert.False(beast.AnimalCam.enabled);
        Assert.True(Shown("Animal4"));
        Run("wait 1");
        Assert.False(Shown("Animal4"));
    }

    [Fact]
    public void EachKindOfAnimalScoresItsHeadAndBodyShots()
    {
        StartLevel(3);
        Run("Animal1 BodyDeath");
        Assert.Equal(10, Find<GameManager>("GameManager").Score);
        Run("Animal5 HedDeath", "Animal2 BodyDeath", "Animal6 HedDeath", "Animal3 BodyDeath", "Animal7 HedDeath", "Animal4 HedDeath");
        // The seven kills add up to 170. Four HedDeath calls and three BodyDeath calls match the
        // head and body counters.
        Assert.Equal(10 + 20 + 20 + 40 + 20 + 20 + 40, Find<GameManager>("GameManager").Score);
        Assert.Equal(4, GameManager.HeadShots);
        Assert.Equal(3, GameManager.BodyShots);
        Assert.Equal(7, GameManager.AnimalKilled);
        // Animal1, the first one killed, should now be kinematic, with its box and head colliders
        // off.
        Assert.True(Find<Rigidbody>("Animal1").isKinematic);
        Assert.False(Find<BoxCollider>("Animal1").enabled);
        Assert.False(Find<SurvivalAI>("Animal1").HeadCollider.enabled);
        Assert.True(Shown("GamePanel"));
    }

    [Fact]
    public void AHitShowsARisingTextThatGoesAfterASecond()
    {
        StartLevel(1);
        Run("Animal1 HedDeath");
        var shot = Find<TextMesh>("ShotText(Clone)");
        Assert.Equal("Head SHOT", shot.text);
        Assert.Equal(Color.red, shot.color);
        Assert.Equal("+20", Find<TextMesh>("ScoreText(Clone)").text);
        Assert.True(Shown("BloodFX(Clone)"));
        float height = shot.transform.position.y;
        Run("wait 0.5");
        Assert.True(shot.transform.position.y > height);
        // Together with the earlier 0.5 seconds, 1.1 seconds have passed, just past the one-second
        // lifetime.
        Run("wait 0.6");
        Assert.False(Shown("ShotText(Clone)"));
    }

    [Fact]
    public void TheBystanderSoundFollowsAttackThenRunThenWalk()
    {
        StartLevel(1);
        var sounds = Find<AudioManager>("Bystander");
        Assert.True(sounds.Audio.isPlaying);
        // With Walk and Run both true the run clip wins, Attack then overrides Run, and clearing
        // both falls back to walk.
        Run("set Bystander Walk True", "set Bystander Run True", "Bystander AnimalSounds");
        Assert.Equal("RunSound", sounds.Audio.clip.name);
        Run("set Bystander Attack True", "Bystander AnimalSounds");
        Assert.Equal("AttackSound", sounds.Audio.clip.name);
        Run("set Bystander Attack False", "set Bystander Run False", "Bystander AnimalSounds");
        Assert.Equal("WalkSound", sounds.Audio.clip.name);
    }
}
