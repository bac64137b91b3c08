/*
 * Holds a category's id and two name fields; ToString shows the second name.
 */
namespace FensaRa
{
    public class Category
    {
        public int category_id;
        public string category1;
        public string category2;
        public override string ToString()
        {
            return category2;
        }
    }
}
