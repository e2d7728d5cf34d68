using System;
using System.Collections.Generic;
using System.Timers;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
   public class TimedMessages
   {
		private System.Timers.Timer timerAppPulse = new System.Timers.Timer();
		private TimeSpan messageDuration = new TimeSpan(0, 0, 3);
		private TimeSpan waitDuration = new TimeSpan(0, 0, 3);
      private int repeatCount = 1;

		public delegate void theMessageSendCallbackHandler(string nextMessage);
		private theMessageSendCallbackHandler messageSendCallbackHandler;

		private const int SHOWPHASE = 1;
		private const int WAITPHASE = 0;
      //  messageDuration				time to display message.
      //  WaitDuration					how long to be blank between messages.
		//  msgRangeCounter			current message 
      //	messages						the messages to display.

		private int currentPhase;										//showing or waiting
		private bool haveWaitPhase = true;							//if waitDuration zero no wait phase.
		private bool addLineNumber;									//prefix each message with its linenumber, 1, 2, 3...
		private bool loop;												//loop infinitely
		private bool isInitialized;									//ok to start.
		private bool isRunning;
		private bool isManualAdvance;
		private string messagesFilename = "";
		private RangeCounter msgRangeCounter = new RangeCounter(0, 0); //range 0 to nummessages-1
		private List<string> messages = new List<string>();

		public bool Loop
		{
			get { return loop; }

			set
			{
				loop = value;
				if(loop)
				{
					repeatCount = int.MaxValue;
				}
			}
		}

		public TimeSpan WaitDuration
		{
			get { return waitDuration; }
			set
			{ 
				waitDuration = value;
				if(waitDuration.TotalMilliseconds == 0)
				{
					haveWaitPhase = false;
					currentPhase = SHOWPHASE;
				}
				else
				{
					haveWaitPhase = true;
				}

			}
		}

		public List<string> Messages
		{
			get
			{
				return messages;
			}

			set
			{
				messages = value;
			}
		}

		public TimeSpan MessageDuration
		{
			get
			{
				return messageDuration;
			}

			set
			{
				messageDuration = value;
			}
		}

		public theMessageSendCallbackHandler MessageSendCallbackHandler
		{
			get
			{
				return messageSendCallbackHandler;
			}

			set
			{
				messageSendCallbackHandler = value;
			}
		}

		public string MessagesFilename
		{
			get
			{
				return messagesFilename;
			}

			set
			{
				messagesFilename = value;
			}
		}

		public bool IsRunning
		{
			get { return isRunning; }
			set
			{
				isRunning = value;
			}
		}

		public int RepeatCount
		{
			get { return repeatCount; }
			set
			{ 
				repeatCount = value;
			}
		}

		public bool AddLineNumber
		{
			get { return addLineNumber; }
			set { addLineNumber = value; }
		}

		public bool IsInitialized
		{
			get { return isInitialized; }
			set { isInitialized = value; }
		}

		public bool IsManualAdvance
		{
			get { return isManualAdvance; }
			set { isManualAdvance = value; }
		}

		// -----------------------------------------

		public TimedMessages()
		{
			WaitDuration = new TimeSpan(0, 0, 3);
		}

		public void MessagesRead()
		{
			if(!string.IsNullOrEmpty(MessagesFilename))			//if not empty, lets read it.
			{
				Messages = SSUtils.ReadTextFileToStringList(MessagesFilename);
				if(Messages.Count == 0)
				{
					SSUtils.WriteMessageToAppLog("Error:  Initialization failed. Messages file is empty or not found. Name=" + MessagesFilename);
               isInitialized = false;
					return;
				}
				msgRangeCounter = new RangeCounter(0, Messages.Count - 1);
				isInitialized = true;
			}
		}

		public bool Start()
		{
			if(isInitialized)
			{
				currentPhase = SHOWPHASE;
				isRunning = true;
				if(!IsManualAdvance)
				{
					SendMessage();
				}
			}
			else
			{
				SSUtils.WriteMessageToAppLog("Error: Could not start Timed Messages. Initialization failed.");
			}
			return isRunning;
		}

      public void Reset()		//only if messages not current loaded.
      {
         Stop();
			msgRangeCounter.Reset();
         repeatCount = 1;
         if(loop)
         {
            Loop = true;
         }
      }

		//if isManualAdvance don't call.
		public void TimerInit()
		{
			timerAppPulse.Elapsed += new System.Timers.ElapsedEventHandler(timerAppPulse_Tick);
			timerAppPulse.Interval = MessageDuration.TotalMilliseconds;
		}

		public void Stop()
		{
			isRunning = false;
			if(!IsManualAdvance)
			{
				timerAppPulse.Stop();
			}
		}

		private void timerAppPulse_Tick(object source, ElapsedEventArgs e)
		{
			if(!isRunning)						//only once when expired and callback clears it out.
			{
				return;
			}
			if(repeatCount == 0)					//done
			{
				if(!haveWaitPhase)				//if waitphase we can finish that one to clear it out.
				{
					isRunning = false;
					timerAppPulse.Stop();
					SendMessageClear();
				}
				return;
			}

			if(currentPhase == SHOWPHASE & haveWaitPhase)	//haveWaitPhase for case where there is no wait phase.
			{
				currentPhase = WAITPHASE;
				timerAppPulse.Interval = WaitDuration.TotalMilliseconds;
				timerAppPulse.Start();
				SendMessageClear();
				MessageCounterBump();			//placed here because if do in SendMessage it can sobe on next loop when wait times > 0
				return;
			}

			SendMessage();
		}

		private void MessageCounterBump()
		{
			if(msgRangeCounter.Value == msgRangeCounter.MaxValue)
			{
				repeatCount--;
			}
			msgRangeCounter.Bump();
		}

      public void MessageCounterSetValue(int newValue)
      {
			if(currentPhase == WAITPHASE)
			{
				msgRangeCounter.Value = newValue;
			}
			else
			{
				msgRangeCounter.Value = newValue - 1;
			}
      }

		//called for each advance.
		public string ManualAdvance()
		{
			string nextMessage = NewMessageGet();
			currentPhase = WAITPHASE;			//hack to make sure the message send counter advances even if there is no wait spacer phase.
			msgRangeCounter.Bump();
			return nextMessage;
		}

		private void SendMessage()
		{
			timerAppPulse.Interval = MessageDuration.TotalMilliseconds;	//set back to message.
			timerAppPulse.Start();
			string message = NewMessageGet();
			currentPhase = SHOWPHASE;
			if(!haveWaitPhase)													//timed interval
			{
				MessageCounterBump();
			}
			if(MessageSendCallbackHandler != null)
			{
				MessageSendCallbackHandler(message);
			}
		}

		private string NewMessageGet()
		{
			string nextMessage = Messages[msgRangeCounter.Value];
			if(addLineNumber)
			{
				nextMessage = (msgRangeCounter.Value + 1).ToString() + ". " + nextMessage;
			}
			return nextMessage;
		}

		private void SendMessageClear()
		{
			if(MessageSendCallbackHandler != null)
			{
				MessageSendCallbackHandler("");
			}
		}
	}
}
