// Stand-in for the panel's sound device: the speaker that plays WAV files, the microphone that
// records them and the beeper (Core.PlaySound/StopSound, StartRecording/StopRecording,
// StartBeep/StopBeep). This machine has no sound device that Mono's classes reach, so a file
// "plays" for its length (or until stopped when looped), a recording is a real WAV file
// (8 kHz, 16-bit, mono) of silence as long as the recording ran, and the beeper is a state.
using System;
using System.IO;
using System.Text;

namespace Process
{
	public static class SoundDevice
	{
		const int SampleRate = 8000;
		const int BytesPerSecond = SampleRate * 2;

		static string m_PlayFile;
		static bool m_Loop;
		static DateTime m_PlayEnd;
		static string m_RecordFile;
		static DateTime m_RecordStart;

		// On while the beeper sounds.
		public static bool Beeping;

		// The file playing now, or null.
		public static string Playing
		{
			get { return (m_PlayFile != null && (m_Loop || DateTime.Now < m_PlayEnd)) ? m_PlayFile : null; }
		}

		// Plays a WAV file once or looped; false when it is no WAV file.
		public static bool Play(string fileName, bool loop)
		{
			TimeSpan length = WavLength(fileName);
			if (length < TimeSpan.Zero)
				return false;
			m_PlayFile = fileName;
			m_Loop = loop;
			m_PlayEnd = DateTime.Now + length;
			return true;
		}

		public static void Stop()
		{
			m_PlayFile = null;
		}

		public static bool StartRecording(string fileName)
		{
			m_RecordFile = fileName;
			m_RecordStart = DateTime.Now;
			return true;
		}

		// Writes the recording made since StartRecording.
		public static void StopRecording()
		{
			if (m_RecordFile == null)
				return;
			int data = (int)((DateTime.Now - m_RecordStart).TotalSeconds * SampleRate) * 2;
			using (BinaryWriter w = new BinaryWriter(File.Create(m_RecordFile)))
			{
				w.Write(Encoding.ASCII.GetBytes("RIFF"));
				w.Write(36 + data);
				w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
				w.Write(16);
				w.Write((short)1);		// PCM
				w.Write((short)1);		// mono
				w.Write(SampleRate);
				w.Write(BytesPerSecond);
				w.Write((short)2);		// block align
				w.Write((short)16);		// bits per sample
				w.Write(Encoding.ASCII.GetBytes("data"));
				w.Write(data);
				w.Write(new byte[data]);
			}
			m_RecordFile = null;
		}

		public static void Beep(bool on)
		{
			Beeping = on;
		}

		// The length of a WAV file, or a negative span when the file is none.
		static TimeSpan WavLength(string fileName)
		{
			try
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
				{
					if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "RIFF")
						return TimeSpan.FromTicks(-1);
					r.ReadInt32();
					if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "WAVE")
						return TimeSpan.FromTicks(-1);
					int byteRate = 0;
					while (true)
					{
						string id = Encoding.ASCII.GetString(r.ReadBytes(4));
						int len = r.ReadInt32();
						if (id == "fmt ")
						{
							r.ReadBytes(8);
							byteRate = r.ReadInt32();
							r.ReadBytes(len - 12);
						}
						else if (id == "data")
							return (byteRate > 0) ? TimeSpan.FromSeconds((double)len / byteRate) : TimeSpan.FromTicks(-1);
						else
							r.ReadBytes(len + (len & 1));
					}
				}
			}
			catch (IOException)
			{
				return TimeSpan.FromTicks(-1);
			}
		}
	}
}
