// Stand-in for the Nirvana client and realm server. A realm is a folder and its root
// data group; a group's folders are its child groups, its files its data streams.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GarnoNia.Nirvana
{
	public interface IDataGroupSession
	{
		bool EnableAdmin { get; set; }
		IDataGroup Root { get; }
		IProducer CreateProducer(string groupName);
	}

	public interface IDataGroup
	{
		IEnumerable<IDataGroup> Children { get; }
		IEnumerable<IDataStream> Streams { get; }
		void AddStream(IDataStream stream);
	}

	public interface IDataStream
	{
		string Name { get; }
	}

	public interface IProducer
	{
		void Send(Message message);
	}

	public record Message(string Data, byte[] Properties);

	record DataStream(string Name) : IDataStream;

	class DataGroup(string folder) : IDataGroup, IProducer
	{
		public IEnumerable<IDataGroup> Children => Directory.GetDirectories(folder).Select(d => new DataGroup(d));

		public IEnumerable<IDataStream> Streams => Directory.GetFiles(folder).Select(f => new DataStream(Path.GetFileName(f)));

		public void AddStream(IDataStream stream) => File.AppendAllText(Path.Combine(folder, stream.Name), "");

		public void Send(Message message)
		{
			foreach (string file in Directory.GetFiles(folder))
			{
				File.AppendAllLines(file, [message.Data]);
			}
		}
	}

	public class Session(string realmName) : IDataGroupSession
	{
		public IDataGroupSession DataGroups => this;

		public bool EnableAdmin { get; set; }

		public IDataGroup Root { get; private set; }

		public void Initialize() => Root = new DataGroup(realmName);

		public IProducer CreateProducer(string groupName) => new DataGroup(Path.Combine(realmName, groupName));

		public void Dispose()
		{
		}
	}
}
