using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Misst die Rundreisen von CwlbDemoData durch CwlbPerformanceService.Modify für wachsende
	/// Datenlängen in vier Fällen und meldet jede Datenlänge über den BackgroundWorker.
	/// </summary>
	public class CwlbMeasurementModel
	{
		/// <summary>Gemessene Rundreisen je Datenlänge.</summary>
		private const int ROUNDTRIPS = 5;

		private readonly Random _objRandom = new Random();
		private BackgroundWorker _objWorker;
		private bool _bExcludeFirst;

		public CwlbMeasurementModel()
		{
			LocalMachineName = Environment.MachineName;
			IPAddress objAddress = Dns.GetHostAddresses(Dns.GetHostName())
				.FirstOrDefault(objItem => objItem.AddressFamily == AddressFamily.InterNetwork);
			IpAddressLocalMachine = (objAddress ?? IPAddress.Loopback).ToString();
		}

		public string LocalMachineName { get; private set; }
		public string IpAddressLocalMachine { get; private set; }
		public string RemoteMachineName { get; set; }
		public string IpAddressRemoteMachine { get; set; }

		public List<int> DataLengthCollection { get; private set; }
		public List<string> MeasurementCaseCollection { get; private set; }

		/// <summary>
		/// Eine eingegebene Adresse gilt und ihr Name wird nachgeschlagen, sonst wird der
		/// eingegebene Name aufgelöst; der gefundene Name geht über strMachineName zurück.
		/// </summary>
		/// <returns>Die Adresse, oder IPAddress.None wenn nichts gefunden wurde.</returns>
		public static IPAddress GetIpAddressRemoteMachine(string strIpAddress, ref string strMachineName)
		{
			IPAddress objAddress;
			if (IPAddress.TryParse(strIpAddress, out objAddress))
			{
				try
				{
					strMachineName = Dns.GetHostEntry(objAddress).HostName;
				}
				catch (SocketException)
				{
					// Kein Name bekannt: die Adresse gilt trotzdem.
				}
				return objAddress;
			}

			if (string.IsNullOrWhiteSpace(strMachineName))
			{
				return IPAddress.None;
			}
			try
			{
				IPHostEntry objEntry = Dns.GetHostEntry(strMachineName);
				strMachineName = objEntry.HostName;
				return objEntry.AddressList.FirstOrDefault(objItem => objItem.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.None;
			}
			catch (SocketException)
			{
				return IPAddress.None;
			}
		}

		/// <summary>
		/// Legt die Datenlängen 64, 128, ... bis iMaxBytes und die vier Messfälle fest.
		/// </summary>
		public void InitializeMeasurement(BackgroundWorker objWorker, int iMaxBytes, bool bExcludeFirst)
		{
			_objWorker = objWorker;
			_bExcludeFirst = bExcludeFirst;

			DataLengthCollection = new List<int>();
			for (int iLength = 64; iLength <= iMaxBytes && iLength > 0; iLength *= 2)
			{
				DataLengthCollection.Add(iLength);
			}
			// Die Namen liest CwlbMeasurementView.Progress.
			MeasurementCaseCollection = new List<string> { "InProcess", "DomainInProcess", "OutOfProcessLocal", "OutOfProcessRemote" };
		}

		/// <summary>Der Dienst in dieser AppDomain.</summary>
		public void Test1DomainInprocess(int iProgressStart)
		{
			Measure(MeasurementCaseCollection[0], iProgressStart, new CwlbPerformanceService().Modify);
		}

		/// <summary>
		/// Der Dienst in einer zweiten AppDomain; die [Serializable]-Daten werden als Kopie
		/// übergeben.
		/// </summary>
		public void Test2DomainsInprocess(int iProgressStart)
		{
			// Die zweite Domäne erhält die Einstellungen dieser, damit sie dieselben Assemblies findet.
			AppDomain objDomain = AppDomain.CreateDomain("CwlbPerformanceService", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				CwlbDomainService objService = (CwlbDomainService)objDomain.CreateInstanceAndUnwrap(
					typeof(CwlbDomainService).Assembly.FullName, typeof(CwlbDomainService).FullName);
				Measure(MeasurementCaseCollection[1], iProgressStart, objService.Modify);
			}
			finally
			{
				AppDomain.Unload(objDomain);
			}
		}

		/// <summary>
		/// Der PerformanceHost neben der Anwendung über Named Pipes. Solange das Modell den Mutex
		/// hält, bleibt der Host offen; mit der Freigabe schließt er sich.
		/// </summary>
		public void Test1MachineOutOfProcess(int iProgressStart)
		{
			using (Mutex objAutomationMutex = new Mutex(true, CwlbPerformanceService.AUTOMATION_MUTEX_NAME))
			{
				try
				{
					Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuasaRa.Samples.PerformanceHost.exe"),
					              CwlbPerformanceService.NAMED_PIPE);
					NetNamedPipeBinding objBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
					objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
					objBinding.MaxReceivedMessageSize = Int32.MaxValue;
					MeasureChannel(MeasurementCaseCollection[2], iProgressStart, objBinding, "net.pipe://localhost/LearningWcf");
				}
				finally
				{
					objAutomationMutex.ReleaseMutex();
				}
			}
		}

		/// <summary>Der PerformanceHost (tcp_ip) auf der entfernten Maschine.</summary>
		public void Test2MachinesOutOfProcess(int iProgressStart)
		{
			NetTcpBinding objBinding = new NetTcpBinding(SecurityMode.None);
			objBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
			objBinding.MaxReceivedMessageSize = Int32.MaxValue;
			MeasureChannel(MeasurementCaseCollection[3], iProgressStart, objBinding,
			               string.Format("net.tcp://{0}:5678/LearningWcf", IpAddressRemoteMachine));
		}

		/// <summary>
		/// Misst über einen WCF-Kanal; bis der gestartete Host antwortet, wird der Ping wiederholt.
		/// </summary>
		private void MeasureChannel(string strMeasurementCase, int iProgressStart, System.ServiceModel.Channels.Binding objBinding, string strAddress)
		{
			ChannelFactory<IwlbPerformanceService> objFactory = new ChannelFactory<IwlbPerformanceService>(objBinding, strAddress);
			try
			{
				for (int iTry = 0; ; iTry++)
				{
					IwlbPerformanceService objPing = objFactory.CreateChannel();
					try
					{
						objPing.Ping();
						break;
					}
					catch (CommunicationException) when (iTry < 20)
					{
						((IClientChannel)objPing).Abort();
						Thread.Sleep(500);
					}
				}
				Measure(strMeasurementCase, iProgressStart, objFactory.CreateChannel().Modify);
			}
			finally
			{
				objFactory.Abort();
			}
		}

		/// <summary>
		/// Misst für jede Datenlänge einige Rundreisen und meldet sie im Viertel des Fortschritts,
		/// das bei iProgressStart beginnt.
		/// </summary>
		private void Measure(string strMeasurementCase, int iProgressStart, Func<CwlbDemoData, CwlbDemoData> objModify)
		{
			for (int iIndex = 0; iIndex < DataLengthCollection.Count; iIndex++)
			{
				List<TimeSpan> cobjRoundtrips = new List<TimeSpan>();
				for (int iRun = 0; iRun < ROUNDTRIPS; iRun++)
				{
					CwlbDemoData objData = CwlbDemoData.Create(_objRandom, DataLengthCollection[iIndex]);
					Stopwatch objStopwatch = Stopwatch.StartNew();
					objModify(objData);
					objStopwatch.Stop();
					// Die erste Rundreise (Verbindungsaufbau, JIT) wird auf Wunsch nicht gewertet.
					if (!(_bExcludeFirst && iRun == 0))
					{
						cobjRoundtrips.Add(objStopwatch.Elapsed);
					}
				}
				_objWorker.ReportProgress(iProgressStart + 24 * (iIndex + 1) / DataLengthCollection.Count,
					new CwlbModelChangedEventArgs(strMeasurementCase, new CwlbMeasurementDetail(DataLengthCollection[iIndex], cobjRoundtrips)));
			}
		}

		/// <summary>
		/// Ruft den Dienst in der AppDomain auf, in der das Objekt erzeugt wurde.
		/// </summary>
		private sealed class CwlbDomainService : MarshalByRefObject
		{
			public CwlbDemoData Modify(CwlbDemoData objData)
			{
				return new CwlbPerformanceService().Modify(objData);
			}
		}
	}
}
