/// <summary>
/// 消息载体
/// </summary>
public class Telegram{
	public int Sender;
	public int Receiver;
	public int Msg;

	//消息的其他附加数据
	//子类的消息可以被转换回并取出自己所需要的其他信息
	public AdditionData mAddi;

	public Telegram(int asender,int areceiver,int amsg,AdditionData addi){
		this.Sender = asender;
		this.Receiver = areceiver;
		this.Msg = amsg;
		mAddi = addi;
	}
}

/// <summary>
/// Singleton created on first access that routes a message to the role whose ID matches the
/// receiver.
/// </summary>
public class FSMMsgDispatcher
{
	public int SENDER_ID_IRRELEVANT = -1;
	public int NO_ADDITIONAL_INFO;
	static FSMMsgDispatcher instance = null;

	public static FSMMsgDispatcher Instance{
		get {
			if(instance == null){
				instance = new FSMMsgDispatcher ();
			} 
			return instance;
		}
	}

	/// <summary>
	/// 发送状态机消息
	/// </summary>
	/// <param name="sender">消息发送者ID</param>
	/// <param name="receiver">消息接收者ID</param>
	/// <param name="msg">Message.</param>
	/// <param name="addi">Addi.</param>
	public void DispatchMessage(int sender, int receiver, int msg, AdditionData addi){
		// Looks up the receiving role through the game client's role manager, wraps the arguments
		// in a Telegram and passes it to that role's HandleMessage.
		Role r = GameSystem.Instance.mClient.mRoleManager.GetRoleById (receiver);
		Telegram tel = new Telegram (sender, receiver, msg, addi);
		if(!r.HandleMessage(tel)){
		}
	}
}


/// <summary>
/// 消息的附加数据-位置
/// </summary>
public class PositionData : AdditionData{
	public float posX;
	public float posY;

	public PositionData(){
	}
}

public class FSMEnterData {

	public string mName;

	public FSMEnterData(){
		// Uses the runtime type, so each subclass instance carries its own full type name rather
		// than this base class's.
		this.mName = this.GetType ().FullName;
	}
}
