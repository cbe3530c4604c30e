// Stand-in for the studio platform's event aggregator, over System.Reactive subjects.
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Garletor.Desktop.Platform.Services
{
    public class EventAggregator : IEventAggregator
    {
        private readonly ISubject<object> _subject = Subject.Synchronize(new Subject<object>());

        public void Publish<TEvent>(TEvent sampleEvent) => _subject.OnNext(sampleEvent);

        public IObservable<TEvent> GetEvent<TEvent>() => _subject.OfType<TEvent>();
    }
}
