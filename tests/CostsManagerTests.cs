/*
 * Exercises CostsManager's static cash, price, video-count and unlock tables directly with no
 * scene booted; GameTest's constructor deletes all PlayerPrefs first, so cash starts at zero.
 */
using Xunit;

public class CostsManagerTests : GameTest
{
    [Fact]
    public void CashAndUnlockRulesKeepToTheirTables()
    {
        CostsManager.AddCash(3000);
        // A deduction larger than the balance is expected to be refused whole: 3000 stays, then
        // 3000 - 2500 leaves 500.
        CostsManager.DeductCash(5000);
        Assert.Equal(3000, Cash);
        CostsManager.DeductCash(2500);
        Assert.Equal(500, Cash);

        Assert.Equal(5000, CostsManager.GetVehiclesCost("BathTub"));
        // -1 marks a vehicle that has no cash price.
        Assert.Equal(-1, CostsManager.GetVehiclesCost("Bicycle"));
        Assert.Equal(5, CostsManager.GetVideoCount("BathTub"));
        CostsManager.DecVideoCount("BathTub");
        Assert.Equal(4, CostsManager.GetVideoCount("BathTub"));

        Assert.True(CostsManager.IsVUnLocked("WheelChair"));
        Assert.False(CostsManager.IsVUnLocked("DustBin"));
        CostsManager.UnLockVehicle("DustBin");
        // Unlocking the same vehicle twice must not add a second entry to the unlock list.
        CostsManager.UnLockVehicle("DustBin");
        Assert.True(CostsManager.IsVUnLocked("DustBin"));
        Assert.Single(CostsManager.GetVlocks(), v => v == "DustBin");

        CostsManager.UnlockBunchVehSix();
        Assert.True(CostsManager.IsVUnLocked("GrillBody") && CostsManager.IsVUnLocked("SkateBoard") && CostsManager.IsVUnLocked("TrashBoxLarge"));
        Assert.False(CostsManager.IsVUnLocked("Train"));
        CostsManager.unlockAllVehicles();
        Assert.All(Scenes.VehicleNames, v => Assert.True(CostsManager.IsVUnLocked(v)));
    }
}
