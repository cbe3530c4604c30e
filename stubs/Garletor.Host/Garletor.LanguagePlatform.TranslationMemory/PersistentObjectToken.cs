// Stand-in for the language platform's token that identifies a stored object.
using System;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class PersistentObjectToken
    {
        public PersistentObjectToken(int id, Guid guid)
        {
            Id = id;
            Guid = guid;
        }

        public int Id { get; }

        public Guid Guid { get; }
    }
}
