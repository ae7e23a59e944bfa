// Stand-in for MongoRepository's repository: its entities live in memory for the life of the process.
namespace DreamSongs.MongoRepository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MongoRepository<T> where T : Entity
    {
        /// <summary>
        /// Each instance has its own list here, whereas MongoRepository instances share their
        /// database collection.
        /// </summary>
        private List<T> entities = new List<T>();

        public T GetSingle(Func<T, bool> predicate)
        {
            return this.All().FirstOrDefault(predicate);
        }

        public IEnumerable<T> All()
        {
            return this.entities.ToList();
        }

        public void Add(T entity)
        {
            entity.Id = Guid.NewGuid().ToString("N");
            this.entities.Add(entity);
        }

        public void Update(T entity)
        {
            this.entities[this.entities.FindIndex(e => e.Id == entity.Id)] = entity;
        }
    }
}
