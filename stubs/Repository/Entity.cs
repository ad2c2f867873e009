// Stand-in for Garretor.Entities.Entity, the base of the rows kept by the row store.
namespace Garretor.Entities
{
    public class Entity
    {
        /// <summary>Row key, given by the store on insert.</summary>
        public long Id { get; set; }
    }
}
