//A quiz level: its number (0 is the custom level) and the atomic numbers it asks
public class Level
{
    public class PeriodicTableSpecs
    {
        public int levelNum;
        public int[] questions;

        public PeriodicTableSpecs(int levelNum, int[] questions)
        {
            this.levelNum = levelNum;
            this.questions = questions;
        }
    }
}
