using System;
using System.Collections.Generic;
using GarnoNia.Nirvana;

namespace GarnoNia.Nirvana.Samples
{
	/// <summary>
	/// Purpose:  	Adds the streams of the root data group to each of its 
	/// child groups, then sends ten messages to the named data group.
	/// </summary>
	class ExDataGroupPublisher
	{
		private string realmName;
		private string groupName;

		public ExDataGroupPublisher(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("realm name and group name required");
				System.Environment.Exit(2);
			}
			realmName = args[0]; // name of the realm that has been set up

            
            groupName = args[1];
			start();
		}
		
		private void start()
		{
			Session session = new Session(realmName);
			// Admin mode is switched on before Initialize, since the loop below changes which
			// streams each group holds.
			session.DataGroups.EnableAdmin = true;
			session.Initialize();
			Console.WriteLine("Initialized...");
			IDataGroup root = session.DataGroups.Root;
			IDataGroupSession dataGroups = session.DataGroups; 
			IEnumerable<IDataGroup> children = dataGroups.Root.Children;
			// Each child ends up with every root stream; no children or no streams means nothing
			// is added.
			foreach (IDataStream stream in root.Streams)
			{
				foreach (IDataGroup child in children)
				{
					child.AddStream(stream);
				}
			}

			IProducer publisher=dataGroups.CreateProducer(groupName);
			{
				for (int i=0; i<10; i++) 
				{
					// Group "g" yields "g: 0" through "g: 9".
					String data = groupName+": "+i;
					publisher.Send(new Message(data, new byte[0]));
				}
				// Blocks until Enter is pressed, so the session stays open after the sends and is
				// disposed only then.
				Console.ReadLine();session.Dispose();
			}
		}

		private static void Main(string[] args)
		{
			new ExDataGroupPublisher(args);
		}
	}
}
