/*
 * Checks the reward flow of the first room and drives the card scripts directly. Each test sets a
 * reward or card roll by hand, clicks a card through its own handler, and reads the result from
 * the player's stats, prefs or the cards left in the scene. The reward codes used here are 0 for a
 * boss reward, 1 for bits, 2 for hp and 3 for an upgrade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests : Play
{
    // Clears the first room and walks into its reward.
    private static void TakeReward(int reward)
    {
        Load("SampleScene");
        Level._currentReward = reward;
        // Killing the tutorial enemy clears the room, and the walk that follows also collects the
        // two bits it drops.
        Find<EnemyHealth>("TutorialEnemy")._hp = 0;
        Frames(2);
        Hold(KeyCode.W, 75);
        Frames(1);
    }

    [Fact]
    public void AnUpgradeRewardDealsThreeWeaponCardsAndAClickedOneAppliesItsUpgradeAndEndsTheDeal()
    {
        TakeReward(3);
        WeaponCards[] cards = All("WeaponCard(Clone)").Select(c => c.GetComponent<WeaponCards>()).ToArray();
        Assert.Equal(3, cards.Length);
        Assert.All(cards, c => Assert.Equal(1, c._gunID));
        Assert.All(cards, c => Assert.InRange(c._rolledID, 1, 5));
        Assert.Equal(3, cards.Select(c => c.transform.position.x).Distinct().Count());
        // The roll is forced to 5 so the click has a known effect: for the pistol, gun 1, that
        // effect is the automatic upgrade.
        cards[1]._rolledID = 5;
        cards[1]._clicked();
        Frames(1);
        Assert.True(Player._pistolAuto);
        Assert.Empty(All("WeaponCard(Clone)"));
        Assert.True(Level._rewardCollected);
    }

    [Fact]
    public void ABossRewardAddsASkillAndDealsThreeAbilityCardsForTheUltimate()
    {
        TakeReward(0);
        Assert.Equal(1, Find<CardManager>("Cards")._skills);
        UltimateCards[] cards = All("AbilityCard(Clone)").Select(c => c.GetComponent<UltimateCards>()).ToArray();
        Assert.Equal(3, cards.Length);
        Assert.All(cards, c => Assert.Equal(1, c._abilityID));
        Assert.All(cards, c => Assert.InRange(c._rolledID, 1, 3));
        cards[0]._rolledID = 2;
        cards[0]._clicked();
        Frames(1);
        Assert.True(Player._goliath);
        Assert.Empty(All("AbilityCard(Clone)"));
    }

    /// <summary>
    /// Bits rows: 0 + 2 dropped + 20 = 22, while from 977 the two dropped bits give 979 and the
    /// reward adds nothing so near the 999 cap. The hp row adds 20 to 100 and still collects the 2
    /// bits.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 22, 100)]
    [InlineData(1, 977, 979, 100)]
    [InlineData(2, 0, 2, 120)]
    public void BitAndHpRewardsAddTheirTwenty(int reward, float bits, float bitsAfter, float hp)
    {
        PlayerPrefs.SetFloat("bits", bits);
        TakeReward(reward);
        Assert.Equal(bitsAfter, PlayerPrefs.GetFloat("bits"));
        Assert.Equal(hp, Player._hp);
        Assert.Empty(All("WeaponCard(Clone)"));
    }

    [Theory]
    [InlineData(1, 1, "_extraDamage", true)]
    [InlineData(1, 2, "_bulletSpeed", 3f)]
    [InlineData(1, 3, "_bulletsize", 1.5f)]
    [InlineData(1, 4, "_fireRate", 1.5f)]
    [InlineData(2, 4, "_fireRate", 1.2f)]
    [InlineData(2, 5, "_burstSmg", true)]
    [InlineData(3, 5, "_fireRate", 0.5f)]
    [InlineData(4, 4, "_fireRate", 1.3f)]
    [InlineData(4, 5, "_shotgunCount", 13f)]
    [InlineData(5, 4, "_fireRate", 1.2f)]
    public void AWeaponCardAppliesTheUpgradeOfItsGunAndRoll(int gun, int rolled, string field, object value)
    {
        Load("SampleScene");
        // Deals the upgrade cards directly, without taking a reward. The frame after lets the
        // cards appear, and the test then overwrites one card's gun and roll.
        Find<CardManager>("Cards")._rollUpgrade();
        Frames(1);
        WeaponCards card = All("WeaponCard(Clone)").First().GetComponent<WeaponCards>();
        card._gunID = gun;
        card._rolledID = rolled;
        card._clicked();
        // GetValue boxes the field and Assert.Equal compares it with the boxed InlineData value,
        // so each expected value must have the field's own type: 3f matches a float and true
        // matches a bool.
        Assert.Equal(value, typeof(StatScript).GetField(field).GetValue(Player));
    }

    [Theory]
    [InlineData(1, 1, "_furyNeeded", 75f)]
    [InlineData(1, 3, "_blasProc", true)]
    [InlineData(2, 2, "_massive", true)]
    [InlineData(2, 3, "_damagingBH", true)]
    [InlineData(3, 2, "_shieldPlus", true)]
    [InlineData(3, 3, "_trapShield", true)]
    [InlineData(4, 2, "_bounces", 15f)]
    [InlineData(4, 3, "_bounceDamage", 7.5f)]
    [InlineData(5, 2, "_firePower", true)]
    [InlineData(5, 3, "_rofDamage", 7f)]
    public void AnAbilityCardAppliesTheUpgradeOfItsAbilityAndRoll(int ability, int rolled, string field, object value)
    {
        Load("SampleScene");
        Find<CardManager>("Cards")._RollAbility();
        Frames(1);
        UltimateCards card = All("AbilityCard(Clone)").First().GetComponent<UltimateCards>();
        card._abilityID = ability;
        card._rolledID = rolled;
        card._clicked();
        Assert.Equal(value, typeof(StatScript).GetField(field).GetValue(Player));
    }

    [Fact]
    public void TheDamageUpgradesMultiplyABulletsDamage()
    {
        Load("SampleScene");
        Player._extraDamage = true;
        Player._semiRifle = true;
        Player._burstSmg = true;
        Find<EnemyBehavior>("TutorialEnemy")._wait = 10;
        Find<EnemyHealth>("TutorialEnemy")._hp = 20;
        Aim(0, 2);
        Hold(KeyCode.Mouse0, 40);
        // The pistol's 2 damage, scaled by the factors 1.2, 1.5 and 2, comes to 7.2, so 20 hp
        // drops to 12.8, compared to three decimals.
        Assert.Equal(20 - 2 * 1.2f * 1.5f * 2, Find<EnemyHealth>("TutorialEnemy")._hp, 3);
    }
}
