using Xunit;

public class TableTypeTests
{
    [Theory]
    [InlineData("eau", "", "feu", "", "fort")]
    [InlineData("feu", "", "eau", "", "faible")]
    [InlineData("normal", "", "spectre", "", "aucun")]
    [InlineData("normal", "", "eau", "", "normal")]
    // A dual-type defender multiplies: 2 x 2 doubles again, 2 x 0.5 cancels, 2 x 0 gives nothing.
    [InlineData("eau", "", "roche", "sol", "fort")]
    [InlineData("plante", "", "eau", "dragon", "normal")]
    [InlineData("electrik", "", "eau", "sol", "aucun")]
    // The attacker uses its better type, whichever slot holds it.
    [InlineData("normal", "combat", "roche", "", "fort")]
    [InlineData("combat", "normal", "spectre", "", "aucun")]
    [InlineData("", "feu", "plante", "", "fort")]
    public void ChartGivesTheOutcome(string attack1, string attack2, string defense1, string defense2, string outcome)
    {
        Assert.Equal(outcome, TableType.ResultatTableType(attack1, attack2, defense1, defense2));
    }
}
