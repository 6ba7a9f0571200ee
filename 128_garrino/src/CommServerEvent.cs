/*
 * Pairs an event's numeric Id with its Name, and displays as the Name in lists and combo boxes.
 */
namespace garrino
{
    public class CommServerEvent
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public CommServerEvent(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
