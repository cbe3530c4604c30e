using Microsoft.EntityFrameworkCore;
using MultiTermExporter.Database;

namespace MultiTermExporter.Repositories
{
    /// <summary>
    /// Reads and adds the rows of one termbase table. Adding only stages the rows: the caller saves
    /// the context.
    /// </summary>
    public abstract class TermbaseRepository<T> where T : class
    {
        private readonly IFileBasedTermbaseContextBase _context;
        private readonly DbSet<T> _set;

        protected TermbaseRepository(IFileBasedTermbaseContextBase context)
        {
            _context = context;
            _set = context.Set<T>();
        }

        public Task<long> GetCountAsync()
        {
            return _set.LongCountAsync();
        }

        public async Task<IEnumerable<T>> GetAllAsync()
        {
            return await _set.AsNoTracking().ToListAsync();
        }

        /// <summary>
        /// Streams the table in key order, one page of batchSize rows per query, so no reader stays
        /// open while the caller writes through the same context.
        /// </summary>
        public async IAsyncEnumerable<T> GetAllBatchedAsync(int batchSize)
        {
            var key = _context.Model.FindEntityType(typeof(T))!.FindPrimaryKey()!.Properties[0].Name;
            var ordered = _set.AsNoTracking().OrderBy(e => EF.Property<object>(e, key));
            for (var skip = 0; ; skip += batchSize)
            {
                var batch = await ordered.Skip(skip).Take(batchSize).ToListAsync();
                foreach (var item in batch)
                    yield return item;
                if (batch.Count < batchSize)
                    yield break;
            }
        }

        public Task AddRangeAsync(IEnumerable<T> entities)
        {
            return _set.AddRangeAsync(entities);
        }

        public async Task AddAsync(T entity)
        {
            await _set.AddAsync(entity);
        }
    }
}
