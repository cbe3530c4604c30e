// Stand-in for the studio platform's event aggregator: publish an event, observe events of a type.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public interface IEventAggregator
    {
        void Publish<TEvent>(TEvent sampleEvent);

        IObservable<TEvent> GetEvent<TEvent>();
    }
}
