/// <summary>
/// Capability interfaces and enums; Direction holds -1 and 1 as signs, and IdBuilder.Build returns
/// the name prefixed with "Elvin.".
/// </summary>
public interface Updatable {
	void UpdateMe();
}

public interface StopAndGo {
	void Stop();
	void Go();
}

public interface Flipable {
	void Flip();
}

public interface Shooter {
	void Shoot();
}

public enum Direction { left = -1, rigth = 1 }

public enum WorldIndex { Goomswood = 1, World2, World3, World4, World5, World6, World7, World8, World9, World10 }

public class IdBuilder {
	public static string Build(string name){
		return "Elvin." + name;
	}
}
