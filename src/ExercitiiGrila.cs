/// <summary>
/// Quiz data shapes for JsonUtility: tests hold questions, each with answers flagged correct.
/// </summary>
[System.Serializable]
public class ExercitiiGrila{

    public ExercitiuGrila[] tests;
}
[System.Serializable]
public class ExercitiuGrila
{
    public string question;
    public Answer[] answers;
}

[System.Serializable]
public class Answer
{
    public string answer;
    public bool correct;
}
